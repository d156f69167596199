/*
 * Exposes three export settings, fileName, encoding and movies, as properties of a custom
 * configuration section. The private attributed properties are what the configuration system binds
 * by name, and they hold PropertyElement objects. The public properties read each element's Value
 * and write through the base class's SetProperty, using the same names and string values. The
 * movie count is kept as text and read back through ValueAsInt.
 */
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
                return (PropertyElement)this["fileName"];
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
                return (PropertyElement)this["encoding"];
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
                return (PropertyElement)this["movies"];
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

        public int Movies
        {
            get { return m_movies.ValueAsInt; }
            // The count is stored as its decimal text, so 25 becomes "25".
            set
            {
                SetProperty("movies", value.ToString());
            }
        }
    }
}
