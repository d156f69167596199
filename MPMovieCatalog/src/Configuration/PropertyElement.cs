/*
 * Wraps one configuration value stored in a required "value" attribute and offers typed reads of
 * it. Each typed getter parses the string on every access and falls back to 0 or false when the
 * string is null, empty or unparsable, so callers never see a parse exception. Writing back emits
 * the value as element text rather than as an attribute.
 */
using System;
using System.Configuration;
using System.Xml;
using MPMovieCatalog.Configuration;

namespace MPMovieCatalog.Configuration {
    public class PropertyElement : ConfigurationElement {
        #region Variables
        /// <summary> 
        /// Property's value
        /// </summary>
        [ConfigurationProperty("value", IsRequired = true)]
        public string Value {
            get {
                return (string) this["value"];
            }
            set {
                this["value"] = value;
            }
        }
        #endregion

        /// <summary>
        /// Starts with an empty value, which every typed getter reads as 0 or false.
        /// </summary>
        public PropertyElement() : this("") {}

        public PropertyElement(string value) {
            Value = value;
        }

        public long ValueAsLong {
            get {
                try {
                    return string.IsNullOrEmpty(Value) ? 0 : long.Parse(Value);
                } catch(System.Exception) {
                    return 0;
                }
            }
        }
        public int ValueAsInt {
            get {
                try {
                    // A value outside the int range, such as "3000000000", makes int.Parse throw
                    // and yields 0 here, while ValueAsLong returns it unchanged.
                    return string.IsNullOrEmpty(Value) ? 0 : int.Parse(Value);
                } catch (System.Exception) {
                    return 0;
                }
            }
        }
        public decimal ValueAsDecimal {
            get {
                try {
                    return string.IsNullOrEmpty(Value) ? 0 : decimal.Parse(Value);
                } catch (System.Exception) {
                    return 0;
                }
            }
        }
        public bool ValueAsBoolean {
            get {
                try {
                    // Lower-casing lets "TRUE" or "True" parse as true; any other text, such as
                    // "yes", makes bool.Parse throw and gives false.
                    return !string.IsNullOrEmpty(Value) && bool.Parse(Value.ToLower());
                } catch (System.Exception) {
                    return false;
                }
            }
        }

        public override string ToString() {
            return Value;
        }
        /// <summary>
        /// Writes &lt;property name="elementName"&gt;value&lt;/property&gt;, and reports success
        /// even when no writer is given.
        /// </summary>
        protected override bool SerializeToXmlElement(XmlWriter writer, string elementName) {
            if (writer != null) {
                writer.WriteStartElement("property");
                writer.WriteAttributeString("name", elementName);
                writer.WriteValue(Value);
                writer.WriteEndElement();
            }
            return true;
        }
    }
}
