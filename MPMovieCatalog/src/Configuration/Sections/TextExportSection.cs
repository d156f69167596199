/*
 * Holds the text export settings as a configuration section. Each setting is bound to an attribute
 * through a private PropertyElement property, and a public typed property reads that element's
 * value. Public setters turn values into strings and pass them to SetProperty under the same
 * attribute name. Fields is the one list setting: it is stored as a semicolon-joined string of
 * field names and rebuilt into Field objects on each read.
 */
using System;
using System.Text;
using System.Configuration;
using System.Collections;

using MPMovieCatalog.Util;

namespace MPMovieCatalog.Configuration.Sections
{
    public sealed class TextExportSection : PropertySection
    {
        /// <summary>
        /// The attribute name here must match both the indexer key and the name used in the public
        /// setter's SetProperty call, or reads and writes would touch different attributes.
        /// </summary>
        [ConfigurationProperty("fileName")]
        private PropertyElement m_fileName
        {
            get
            {
                return (PropertyElement)this["fileName"];
            }
            set { this["fileName"] = value; }
        }

        [ConfigurationProperty("encoding")]
        private PropertyElement m_encoding
        {
            get
            {
                return (PropertyElement)this["encoding"];
            }
            set { this["encoding"] = value; }
        }

        [ConfigurationProperty("movies")]
        private PropertyElement m_movies
        {
            get
            {
                return (PropertyElement)this["movies"];
            }
            set { this["movies"] = value; }
        }

        [ConfigurationProperty("fieldNamesIncluded")]
        private PropertyElement m_fieldNamesIncluded
        {
            get
            {
                return (PropertyElement)this["fieldNamesIncluded"];
            }
            set { this["fieldNamesIncluded"] = value; }
        }

        [ConfigurationProperty("delimiter")]
        private PropertyElement m_delimiter
        {
            get
            {
                return (PropertyElement)this["delimiter"];
            }
            set { this["delimiter"] = value; }
        }

        [ConfigurationProperty("qualifier")]
        private PropertyElement m_qualifier
        {
            get
            {
                return (PropertyElement)this["qualifier"];
            }
            set { this["qualifier"] = value; }
        }

        [ConfigurationProperty("lineBreaks")]
        private PropertyElement m_lineBreaks
        {
            get
            {
                return (PropertyElement)this["lineBreaks"];
            }
            set { this["lineBreaks"] = value; }
        }

        [ConfigurationProperty("fields")]
        private PropertyElement m_fields
        {
            get
            {
                return (PropertyElement)this["fields"];
            }
            set { this["fields"] = value; }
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
            // Stored as text and parsed back through ValueAsInt, so the setter writes the number
            // with ToString.
            get { return m_movies.ValueAsInt; }
            set { SetProperty("movies", value.ToString()); }
        }

        public bool IsFieldNamesIncluded
        {
            get { return m_fieldNamesIncluded.ValueAsBoolean; }
            // Lowercased so a stored value reads "true" or "false" instead of "True" or "False".
            set { SetProperty("fieldNamesIncluded", value.ToString().ToLower()); }
        }

        /// <summary>
        /// Holds a number, not the delimiter character itself.
        /// </summary>
        public int Delimiter
        {
            get { return m_delimiter.ValueAsInt; }
            set { SetProperty("delimiter", value.ToString()); }
        }

        public int Qualifier
        {            
            get { return m_qualifier.ValueAsInt; }
            set { SetProperty("qualifier", value.ToString()); }
        }

        public int LineBreaks
        {
            get { return m_lineBreaks.ValueAsInt; }
            set { SetProperty("lineBreaks", value.ToString()); }
        }

        public ArrayList Fields
        {
            get
            {
                // A new list is built on every get, so changes made to the returned list are not
                // saved unless it is assigned back.
                ArrayList fields = new ArrayList();
                String value = m_fields.Value;
                Field field;
                // Names that FindFieldByName cannot resolve are dropped without error, and an
                // empty stored string gives one empty name. For example, "Title;Bogus" yields one
                // field if only Title is found.
                foreach (String fieldName in value.Split(';'))
                {
                    field = MPMovieCatalog.Util.Fields.FindFieldByName(fieldName);
                    if (field != null)
                        fields.Add(field);
                }
                return fields;
            }
            set
            {
                StringBuilder sb = new StringBuilder();
                // Each element is cast to Field, so any other type in the list throws
                // InvalidCastException.
                foreach (Field field in value)
                {
                    // The separator goes before every name except the first, so there is no
                    // trailing ';'. Fields A and B are stored as "A;B", and an empty list is
                    // stored as "".
                    if (sb.Length > 0)
                        sb.Append(";");
                    sb.Append(field.Name);
                }
                SetProperty("fields", sb.ToString());
            }
        }
    }
}
