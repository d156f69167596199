/*
 * Exposes print settings as typed properties over a configuration section whose entries are
 * PropertyElement objects. Each private accessor maps one configuration key. The public getters
 * read through these accessors and convert with the PropertyElement typed getters. The public
 * setters turn the value into text and pass it to SetProperty under the same key name. The keys in
 * the accessor attributes and in the SetProperty calls must match, or a write lands under a
 * different key than the one read back.
 */
using System.Collections;
using System.Configuration;
using System.Text;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Configuration.Sections {
    public sealed class PrintSection : PropertySection {
        #region Variables

        [ConfigurationProperty("title")]
        private PropertyElement m_title {
            get {
                return (PropertyElement)this["title"];
            }
            set {
                this["title"] = value;
            }
        }

        [ConfigurationProperty("fontName")]
        private PropertyElement m_fontName {
            get {
                return (PropertyElement)this["fontName"];
            }
            set {
                this["fontName"] = value;
            }
        }

        [ConfigurationProperty("fontSize")]
        private PropertyElement m_fontSize {
            get {
                return (PropertyElement)this["fontSize"];
            }
            set {
                this["fontSize"] = value;
            }
        }

        [ConfigurationProperty("fontColor")]
        private PropertyElement m_fontColor {
            get {
                return (PropertyElement)this["fontColor"];
            }
            set {
                this["fontColor"] = value;
            }
        }

        [ConfigurationProperty("shadingEnabled")]
        private PropertyElement m_shadingEnabled {
            get {
                return (PropertyElement)this["shadingEnabled"];
            }
            set {
                this["shadingEnabled"] = value;
            }
        }

        [ConfigurationProperty("showThumb")]
        private PropertyElement m_showThumb {
            get {
                return (PropertyElement)this["showThumb"];
            }
            set {
                this["showThumb"] = value;
            }
        }

        [ConfigurationProperty("fields")]
        private PropertyElement m_fields {
            get {
                return (PropertyElement)this["fields"];
            }
            set {
                this["fields"] = value;
            }
        }
        #endregion
        #region Properties
        public string Title {
            get {
                return m_title.Value;
            }
            set {
                SetProperty("title", value);
            }
        }
        public string FontName {
            get {
                return m_fontName.Value;
            }
            set {
                SetProperty("fontName", value);
            }
        }
        /// <summary>
        /// Written with decimal.ToString and read with decimal.Parse, both in the current culture,
        /// so a size like 10.5 round-trips only while the culture stays the same between save and
        /// load.
        /// </summary>
        public decimal FontSize {
            get {
                return m_fontSize.ValueAsDecimal;
            }
            set {
                SetProperty("fontSize", value.ToString());
            }
        }
        public string FontColor {
            get {
                return m_fontColor.Value;
            }
            set {
                SetProperty("fontColor", value);
            }
        }
        /// <summary>
        /// Stored as lower-case "true" or "false"; ValueAsBoolean would also accept other casings,
        /// and reads anything else as false.
        /// </summary>
        public bool ShadingEnabled {
            get {
                return m_shadingEnabled.ValueAsBoolean;
            }
            set {
                SetProperty("shadingEnabled", value.ToString().ToLower());
            }
        }
        public bool ShowThumb {
            get {
                return m_showThumb.ValueAsBoolean;
            }
            set {
                SetProperty("showThumb", value.ToString().ToLower());
            }
        }
        /// <summary>
        /// Stored as a single string of field names separated by ';', for example "Title;Year".
        /// </summary>
        public ArrayList Fields {
            get {
                // A new list is built on each read, so changing it does not alter the
                // configuration; assign a list back through the setter to save it.
                ArrayList fields = new ArrayList();
                foreach (string part in m_fields.Value.Split(new char[] {';'})) {
                    Field field = MPMovieCatalog.Util.Fields.FindFieldByName(part);
                    // Names that FindFieldByName does not resolve are dropped silently, so a
                    // stored string with an unknown name yields a shorter list.
                    if(field != null) {
                        fields.Add(field);
                    }
                }
                return fields;
            }
            set {
                StringBuilder fields = new StringBuilder();
                foreach(Field field in value) {
                    // A separator goes only between names, so two fields give "Title;Year" with no
                    // trailing ';', and an empty list stores an empty string.
                    if(fields.Length > 0) {
                        fields.Append(";");
                    }
                    fields.Append(field.Name);
                }
                SetProperty("fields", fields.ToString());
            }
        }
        #endregion
    }
}
