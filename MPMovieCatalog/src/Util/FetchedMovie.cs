/*
 * Holds one search result from a grabber script: the script name, title and page URL, and the
 * URL-encoded search string that found it. Details and cover art pictures are fetched through
 * FetcherUtils on first read and kept; the setters replace them. MoviePicture pairs a picture's
 * title and URL with an optional local file name.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MPMovieCatalog.Domain;

namespace MPMovieCatalog.Util
{
    public class FetchedMovie
    {
        public FetchedMovie(string script, string title, string url, string searchString)
        {
            Script = script;
            Title = title;
            URL = url;
            SearchString = searchString;

            m_movieInfo = null;
            m_moviePictures = null;
        }
        
        public string Script { get; set; }
        public string Title { get; set; }
        public string URL { get; set; }
        public string SearchString { get; set; }

        public MovieInfo MovieInfo 
        { 
            get 
            {
                // A null result leaves the field null, so the next read asks the grabber again.
                if (m_movieInfo == null)
                {
                    m_movieInfo = FetcherUtils.GetMovieInfo(this);
                }

                return m_movieInfo;    
            } 
            set { m_movieInfo = value; }
        }
        public List<MoviePicture> CoverArts 
        { 
            get 
            {
                // Finding cover arts also reads MovieInfo, so the details are fetched first if
                // they are not loaded yet.
                if (m_moviePictures == null)
                {
                    m_moviePictures = FetcherUtils.FindMovieCoverArts(this);
                }

                return m_moviePictures;    
            }
            set { m_moviePictures = value; }
        }

        /// <summary>
        /// Gives the object itself as a property value, so a binding member name can select the
        /// whole object rather than one of its fields.
        /// </summary>
        public FetchedMovie Self 
        { 
            get 
            {
                return this;
            }
        }

        // Mono's combo box cell shows its value's ToString, not the column's DisplayMember.
        public override string ToString()
        {
            return Title;
        }

        #region Fields
        private MovieInfo m_movieInfo;
        private List<MoviePicture> m_moviePictures;
        #endregion
    }

    public class MoviePicture
    {
        public MoviePicture (string title, string url)
        {
            Title = title;
            URL = url;
        }

        public MoviePicture (string title, string url, string fileName) : this (title, url)
        {
            FileName = fileName;
        }

        public string Title { get; set; }
        public string URL { get; set; }
        public string FileName { get; set; }

        public override string ToString()
        {
            return Title;
        }

        public MoviePicture Self 
        { 
            get 
            {
                return this;
            }
        }
    }
}
