/*
 * Base for movie exporters that a ProgressWorker runs. DoWork keeps the worker, runs the
 * subclass's Export and returns a resource string filled with the movie count and the file name.
 * Any exception is logged and thrown again inside an MPMovieCatalogException, with a resource
 * message and the original exception as its inner exception. The progress and cancellation helpers
 * go through the stored worker, so a subclass can call them only from inside Export.
 */
using System;
using System.Collections;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Exception;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Export
{
    public abstract class Exporter : IWorkable
    {
        #region Constants
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Exporter));

        #endregion

        #region Fields
        /// <summary>
        /// Set only by DoWork, and null until the first run.
        /// </summary>
        private ProgressWorker m_progressWorker;
        #endregion

        #region Constructors
        public Exporter (string title, ArrayList movies, string fileName)
        {
            Title = title;
            Movies = movies;
            FileName = fileName;
        }
        #endregion

        #region Public Methods
        public string Title { get; set; }
        public ArrayList Movies { get; set; }
        public string FileName { get; set; }
        public bool IsCancelled { get; set; }

        public string DoWork(ProgressWorker worker)
        {
            try
            {
                 m_progressWorker = worker;
                 Export();

                return string.Format(ResourceUtils.GetString("export", 6), Movies.Count, FileName);
            }
            catch (System.Exception ex)
            {
                log.Error(string.Format("Error exporting movies, message: {0}", ex.Message), ex);
                throw new MPMovieCatalogException(ResourceUtils.GetString("export", 7), ex);
            }
        }
        #endregion

        #region Protected Methods
        protected void OnProgress (int itemNumber)
        {
            // Multiplying before dividing keeps integer precision: item 3 of 12 gives 300 / 12 =
            // 25 percent, where 3 / 12 * 100 would give 0.
            int percent = (itemNumber * 100) / Movies.Count;
            
            OnProgress(percent, string.Format(ResourceUtils.GetString("export", 5), itemNumber.ToString(), Movies.Count));
        }

        protected void OnProgress(int percent, string label)
        {
            m_progressWorker.OnProgress(percent, label);
        }

        protected bool CancellationPending 
        {
            get { return m_progressWorker.CancellationPending; }
        }

        protected abstract void Export();
        #endregion
    }
}
