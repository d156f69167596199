/*
 * Holds one movie's catalog details with its actors, genres and files, and serializes them to XML.
 * Actors, genres and files live in untyped lists that are filled through the Add methods or
 * replaced through the list properties. ToXML writes the scalar fields first, then the three
 * lists, then the first file's media info, parsed and copied in. The same lists are also joined
 * into display strings of child names, and movies sort by Name, which Title aliases.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;

namespace MPMovieCatalog.Domain
{	
    /// <summary>
    /// Summary description for MovieInfo
    /// </summary>
    [Serializable]
    public class MovieInfo : NamedEntity, IComparable<MovieInfo>
    {
        #region Fields

        /// <summary>
        /// The lists are meant to hold Genre, Actor and ShareFile items; the export and string
        /// helpers cast every item, so other types placed here through the list setters make those
        /// calls throw InvalidCastException.
        /// </summary>
        private ArrayList m_genres = new ArrayList();
        private ArrayList m_actors = new ArrayList();
        private ArrayList m_files = new ArrayList();

        private const string DEFAULT_SEPARATOR = "; ";

        #endregion

        #region Public methods

        /// <summary>
        /// The list setters accept null, so each Add method recreates an empty list before
        /// appending; duplicates are not checked and are kept.
        /// </summary>
        public void AddActor(Actor actor)
        {
            if (m_actors == null) m_actors = new ArrayList();
            m_actors.Add(actor);
        }

        public void AddGenre(Genre genre)
        {
            if (m_genres == null) m_genres = new ArrayList();
            m_genres.Add(genre);
        }

        public void AddFile(ShareFile file)
        {
            if (m_files == null) m_files = new ArrayList();
            m_files.Add(file);
        }

        #region Conversion to XML

        /// <summary>
        /// Creates a new document whose single root element is movieInfo and fills it through the
        /// overload below, so both overloads produce the same content.
        /// </summary>
        public XmlDocument ToXML()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("movieInfo");
            xmlDoc.AppendChild(root);

            this.ToXML(root);

            return xmlDoc;
        }


        /// <summary>
        /// Appends children to an element that already belongs to a document, so a caller can nest
        /// several movies in one document; every element is created from root's OwnerDocument
        /// because nodes from another document cannot be appended here.
        /// </summary>
        public void ToXML(XmlElement root)
        { 
            XmlDocument xmlDoc = root.OwnerDocument;
            XmlElement elem;

            elem = xmlDoc.CreateElement("id");
            elem.AppendChild(xmlDoc.CreateTextNode(this.Id.ToString()));
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("title");
            elem.AppendChild(xmlDoc.CreateTextNode(this.Name));
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("tagline");
            elem.AppendChild(xmlDoc.CreateTextNode(this.Tagline));
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("description");
            elem.AppendChild(xmlDoc.CreateTextNode(this.Description));
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("imdbRating");
            // IMDBRating must be non-null here since Replace is called on it; for example "7,5" is
            // written as "7.5".
            elem.AppendChild(xmlDoc.CreateTextNode(this.IMDBRating.Replace(',', '.')));	// Always write decimal data with a dot to the Xml file
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("imdbNumber");
            elem.AppendChild(xmlDoc.CreateTextNode(this.IMDBNumber));
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("imdbVotes");
            elem.AppendChild(xmlDoc.CreateTextNode(this.IMDBVotes));
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("year");
            elem.AppendChild(xmlDoc.CreateTextNode(this.Year));
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("runtime");
            // Runtime is an int, so a movie whose runtime was never set is written as 0.
            elem.AppendChild(xmlDoc.CreateTextNode(this.Runtime.ToString()));
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("mpaaRating");
            elem.AppendChild(xmlDoc.CreateTextNode(this.MPAARating));
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("director");
            elem.AppendChild(xmlDoc.CreateTextNode(this.Director));
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("writer");
            elem.AppendChild(xmlDoc.CreateTextNode(this.Writer));
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("picture");
            elem.AppendChild(xmlDoc.CreateTextNode(this.PictureFileName));
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("isWatched");
            // Boolean.ToString gives "True" or "False", which is lowered to "true" or "false".
            elem.AppendChild(xmlDoc.CreateTextNode(this.IsWatched.ToString().ToLower()));
            root.AppendChild(elem);

            elem = xmlDoc.CreateElement("discId");
            elem.AppendChild(xmlDoc.CreateTextNode(this.DiscId));
            root.AppendChild(elem);

            // Actors
            {
                // The actors, genres and files wrappers are always written, and are empty when
                // their list has no items; each child carries only the Name, so a file appears
                // without its folder path.
                XmlElement elemActors = xmlDoc.CreateElement("actors");
                root.AppendChild(elemActors);

                XmlElement elemActor;
                foreach (Actor actor in m_actors)
                {
                    elemActor = xmlDoc.CreateElement("actor");
                    elemActor.AppendChild(xmlDoc.CreateTextNode(actor.Name));
                    elemActors.AppendChild(elemActor);
                }
            }

            // Genres
            {
                XmlElement elemGenres = xmlDoc.CreateElement("genres");
                root.AppendChild(elemGenres);

                XmlElement elemGenre;
                foreach (Genre genre in m_genres)
                {
                    elemGenre = xmlDoc.CreateElement("genre");
                    elemGenre.AppendChild(xmlDoc.CreateTextNode(genre.Name));
                    elemGenres.AppendChild(elemGenre);
                }
            }

            // Files
            {
                XmlElement elemFiles = xmlDoc.CreateElement("files");
                root.AppendChild(elemFiles);

                XmlElement elemFile;
                foreach (ShareFile file in m_files)
                {
                    elemFile = xmlDoc.CreateElement("file");
                    elemFile.AppendChild(xmlDoc.CreateTextNode(file.Name));
                    elemFiles.AppendChild(elemFile);
                }
            }

            // Media info
            if (m_files != null && m_files.Count > 0)
            {
                // Only the first file's media info is exported, even when a movie has several
                // files; it is skipped when that text is null or empty, as it is when the file did
                // not exist when the ShareFile was built.
                ShareFile fileWithMediaInfo = m_files[0] as ShareFile;
                if (!String.IsNullOrEmpty(fileWithMediaInfo.MediaInfo))
                {
                    XmlDocument medialibInformXML = new XmlDocument();
                    // A null resolver stops the parser from fetching any external DTD or entity
                    // the text refers to; malformed text makes LoadXml throw XmlException.
                    medialibInformXML.XmlResolver = null;
                    medialibInformXML.LoadXml(fileWithMediaInfo.MediaInfo);
                    // ImportNode with deep set to true copies the whole parsed tree into this
                    // document, since a node owned by medialibInformXML cannot be appended here
                    // directly; the copy becomes the last child of root.
                    root.AppendChild(xmlDoc.ImportNode(medialibInformXML.DocumentElement, true));
                }
            }
        }

        #endregion

        #endregion

        #region Public properties

            #region Moving pictures properties

            /// <summary>
            /// Title and Name share one value, so setting either one changes both the exported
            /// title and the sort order.
            /// </summary>
            public string Title 
            { 
                get { return Name; }
                set { Name = value; }
            }
            public string Picture { get; set; }
            public string PictureFileName { get; set; }
            public string Thumb { get; set; }
            public string Tagline { get; set; }
            public string Description { get; set; }
            public string IMDBRating { get; set; }
            public string IMDBNumber { get; set; }
            public string IMDBVotes { get; set; }
            public string Year { get; set; }
            public int Runtime { get; set; }
            public string MPAARating { get; set; }
            public string Director { get; set; }
            public string Writer { get; set; }
            public bool IsWatched { get; set; }
            public string DiscId { get; set; }

            /// <summary>
            /// These setters store the caller's list itself, not a copy, and accept null.
            /// </summary>
            public ArrayList Genres
            {
                get { return m_genres; }
                set { m_genres = value; }
            }

            public ArrayList Actors
            {
                get { return m_actors; }
                set { m_actors = value; }
            }

            public ArrayList Files
            {
                get { return m_files; }
                set { m_files = value; }
            }

            #endregion

            #region Default representation for lists

            /// <summary>
            /// Each AsString property joins with the default separator "; ", while the matching
            /// ToString methods take any separator.
            /// </summary>
            public string ActorsAsString
            {
                get { return ActorsToString(DEFAULT_SEPARATOR); }
            }

            public string ActorsToString(string separator)
            {
                return ListToString(this.Actors, separator);
            }

            public string GenresAsString
            {
                get { return GenresToString(DEFAULT_SEPARATOR); }
            }

            public string GenresToString(string separator)
            {
                return ListToString(this.Genres, separator);
            }

            public string FilesAsString
            {
                get { return FilesToString(DEFAULT_SEPARATOR); }
            }

            public string FilesToString(string separator)
            {
                return ListToString(this.Files, separator);
            }

            /// <summary>
            /// Adds the separator only once something has been written: Alice and Bob with "; "
            /// give "Alice; Bob". Because the test is on the builder's length, a leading empty or
            /// null name adds nothing and no separator follows it, and an empty list gives an empty
            /// string.
            /// </summary>
            private string ListToString(ArrayList list, string separator)
            {
                StringBuilder sb = new StringBuilder();
                foreach (NamedEntity child in list)
                {
                    if (sb.Length > 0) sb.Append(separator);
                    sb.Append(child.Name);
                }
                return sb.ToString();
            }

            #endregion

        #endregion

        #region Operators

        /// <summary>
        /// Resolves to the NamedEntity overload, so movies order by Name, with null movies and null
        /// names first; this typed overload lets generic sorts of MovieInfo lists use that order.
        /// </summary>
        public int CompareTo(MovieInfo other)
        {
            return base.CompareTo(other);
        }

        #endregion
    }
}
