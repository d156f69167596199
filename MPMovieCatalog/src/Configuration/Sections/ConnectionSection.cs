/*
 * Exposes a host name and a port kept as the "host" and "port" elements of a property section;
 * getters read each element, and setters pass a string to SetProperty.
 */
using System.Configuration;

namespace MPMovieCatalog.Configuration.Sections
{
	public sealed class ConnectionSection : PropertySection
	{
        [ConfigurationProperty("host")]
        private PropertyElement m_host
        {
            get { return (PropertyElement)this["host"]; }
            set { this["host"] = value; }
        }

        [ConfigurationProperty("port")]
        private PropertyElement m_port
        {
            get { return (PropertyElement)this["port"]; }
            set { this["port"] = value; }
        }

        public string Host
        {
            get
            {
                return m_host.Value;
            }
            set
            {
                SetProperty("host", value);
            }
        }

        /// <summary>
        /// The stored port is read as a long and widened to decimal; writing stores the decimal's
        /// text, e.g. 8080 becomes "8080".
        /// </summary>
        public decimal Port
        {
            get
            {
                return m_port.ValueAsLong;
            }
            set
            {
                SetProperty("port", value.ToString());
            }
        }
	}
}
