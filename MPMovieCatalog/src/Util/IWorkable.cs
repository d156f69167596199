/*
 * A contract for work run with a ProgressWorker that returns a string result and exposes a title
 * and a cancellation flag.
 */
using System.Windows.Forms;

using MPMovieCatalog.Configuration.Sections;
using MPMovieCatalog.Domain;

namespace MPMovieCatalog.Util
{
    public interface IWorkable
    {
        string DoWork(ProgressWorker worker);
        string Title { get; }
        bool IsCancelled { get; }
    }
}
