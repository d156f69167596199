/*
 * A contract for grabbers that add cover art found for a search string to a list the caller
 * supplies.
 */
using System.Collections;

namespace MPMovieCatalog.Util.Grabber
{
    public interface ICoverArtScriptGrabber
    {
        void GetCoverArts(string searchString, ArrayList coverArts);
    }
}
