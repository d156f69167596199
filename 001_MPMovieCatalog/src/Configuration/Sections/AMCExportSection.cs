using System.Configuration;

namespace MPMovieCatalog.Configuration.Sections
{
    /// <summary>
    /// Strongly typed section for accessing the configuration file in a strongly typed fashion.
    /// </summary>
    public sealed class AMCExportSection : PropertySection
    {
        [ConfigurationProperty("fileName")]
        private PropertyElement m_fileName
        {
            get
            {
                PropertyElement value = (PropertyElement)this["fileName"];
                return value;
            }
            set
            {
                this["fileName"] = value;
            }
        }

        [ConfigurationProperty("encoding")]
        private PropertyElement m_encoding
        {
            get
            {
                PropertyElement value = (PropertyElement)this["encoding"];
                return value;
            }
            set
            {
                this["encoding"] = value;
            }
        }

        [ConfigurationProperty("movies")]
        private PropertyElement m_movies
        {
            get
            {
                PropertyElement value = (PropertyElement)this["movies"];
                return value;
            }
            set
            {
                this["movies"] = value;
            }
        }

        public string FileName
        {
            get { return m_fileName.Value; }
            set { SetProperty("fileName", value); }
        }

        public string Encoding
        {
            get { return m_encoding.Value; }
            set { SetProperty("encoding", value); }
        }

        /// <summary>
        /// Stored as text and read back as an int through ValueAsInt.
        /// </summary>
        public int Movies
        {
            get { return m_movies.ValueAsInt; }
            set
            {
                SetProperty("movies", value.ToString());
            }
        }
    }
}
