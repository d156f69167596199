using System.Collections;

namespace MPMovieCatalog.Util
{
    /// <summary>
    /// A movie column that the grid, print and exports can show. Name is the key kept in the
    /// configuration, DataPropertyName the column of the main window's movie table (a MovieInfo
    /// member), and TemplateHeader/TemplateValue the XSL cells that the print and HTML list layouts
    /// put in a table's header and rows, the value read relative to a movieInfo element.
    /// </summary>
    public class Field
    {
        private readonly string m_xmlPath;

        public Field(string name, string dataPropertyName, string xmlPath, string format)
        {
            Name = name;
            DataPropertyName = dataPropertyName;
            m_xmlPath = xmlPath;
            Format = format;
        }

        public string Name { get; private set; }
        public string DataPropertyName { get; private set; }
        public string Format { get; private set; }

        /// <summary>
        /// The caption from the "template" section of the language file, the one the templates get.
        /// </summary>
        public string DisplayName
        {
            get { return ResourceUtils.GetString("template", Name); }
        }

        public string TemplateHeader
        {
            get { return string.Format("<th><xsl:value-of select=\"//metadata/field[@name='{0}']/@label\"/></th>", Name); }
        }

        /// <summary>
        /// Repeated elements (actors/actor, ...) are joined with commas.
        /// </summary>
        public string TemplateValue
        {
            get { return string.Format("<td><xsl:for-each select=\"{0}\"><xsl:if test=\"position() &gt; 1\">, </xsl:if><xsl:value-of select=\".\"/></xsl:for-each></td>", m_xmlPath); }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    /// <summary>
    /// A yes/no field: the grid shows it as a check box.
    /// </summary>
    public class BooleanField : Field
    {
        public BooleanField(string name, string dataPropertyName, string xmlPath) : base(name, dataPropertyName, xmlPath, "") { }
    }

    /// <summary>
    /// A grid column: its field and width (0 keeps the default width).
    /// </summary>
    public class Column
    {
        public Column(Field field, int width)
        {
            Field = field;
            Width = width;
        }

        public Field Field { get; private set; }
        public int Width { get; private set; }

        public string DataPropertyName
        {
            get { return Field.DataPropertyName; }
        }
    }

    public static class Fields
    {
        public static readonly Field Title = new Field("Title", "Title", "title", "");
        public static readonly Field Tagline = new Field("Tagline", "Tagline", "tagline", "");
        public static readonly Field Description = new Field("Description", "Description", "description", "");
        public static readonly Field IMDBRating = new Field("IMDBRating", "IMDBRating", "imdbRating", "");
        public static readonly Field IMDBNumber = new Field("IMDBNumber", "IMDBNumber", "imdbNumber", "");
        public static readonly Field IMDBVotes = new Field("IMDBVotes", "IMDBVotes", "imdbVotes", "");
        public static readonly Field Year = new Field("Year", "Year", "year", "");
        public static readonly Field Runtime = new Field("Runtime", "Runtime", "runtime", "0");
        public static readonly Field MPAARating = new Field("MPAARating", "MPAARating", "mpaaRating", "");
        public static readonly Field Director = new Field("Director", "Director", "director", "");
        public static readonly Field Writer = new Field("Writer", "Writer", "writer", "");
        public static readonly Field IsWatched = new BooleanField("IsWatched", "IsWatched", "isWatched");
        public static readonly Field DiscId = new Field("DiscId", "DiscId", "discId", "");
        public static readonly Field Actors = new Field("Actors", "ActorsAsString", "actors/actor", "");
        public static readonly Field Genres = new Field("Genres", "GenresAsString", "genres/genre", "");
        public static readonly Field Files = new Field("Files", "FilesAsString", "files/file", "");

        public static readonly Field[] All = new Field[] { Title, Tagline, Description, IMDBRating, IMDBNumber, IMDBVotes, Year, Runtime, MPAARating, Director, Writer, IsWatched, DiscId, Actors, Genres, Files };

        /// <summary>
        /// Null for an unknown name.
        /// </summary>
        public static Field FindFieldByName(string name)
        {
            foreach (Field field in All)
            {
                if (field.Name == name)
                {
                    return field;
                }
            }
            return null;
        }
    }
}
