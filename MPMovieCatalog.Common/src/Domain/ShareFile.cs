/*
 * Represents a video file located by a folder path and a file name, optionally with a disc label,
 * and reads its technical details when it is built. Every constructor except the parameterless one
 * goes through the name-and-path constructor, which normalizes both parts, checks the combined
 * path on disk and, only if the file exists, fills MediaInfo with a report from the MediaInfo
 * library.
 */
using System;
using System.Text;
using MPMovieCatalog.Exception;
using System.IO;

namespace MPMovieCatalog.Domain
{
    [Serializable]
    public class ShareFile : NamedEntity
    {
        #region Constructors

        /// <summary>
        /// No file is probed here, so Exist stays false and MediaInfo stays null.
        /// </summary>
        public ShareFile() : base() { }

        public ShareFile(string name, string path)
        {
            // Name and path must be non-null; one leading backslash is dropped from the name and a
            // trailing one added to the path, so "\Movie.avi" in "D:\Films" becomes Name
            // "Movie.avi" and Path "D:\Films\".
            Name = name.StartsWith(@"\") ? name.Substring(1, name.Length - 1) : name;
            Path = path.EndsWith(@"\") ? path : path + @"\";
            // Name and Path must be assigned first, because ToString builds the full path from
            // them.
            Exist = File.Exists(this.ToString());
            if (Exist) MediaInfo = GetMediaInfo();
        }

        public ShareFile(string name, string path, string cdLabel) : this(name, path)
        {
            CDLabel = cdLabel;
        }

        public ShareFile(long id, string name, string path) : this(name, path)
        {
            Id = id;
        }

        public ShareFile(long id, string name, string path, string cdLabel) : this(id, name, path)
        {
            CDLabel = cdLabel;
        }

        #endregion

        #region Properties

        public string Path { get; set; }

        public string CDLabel { get; set; }

        public bool Exist { get; set; }

        public string MediaInfo { get; set; }

            #region Storage properties

            public string StorageName
            {
                get { return (!Name.StartsWith(@"\") && StoragePath != "" && StoragePath != "unknown") ? @"\" + Name : Name; }
            }

            public string StoragePath
            {
                get { return Path.EndsWith(@"\") ? Path.Substring(0, Path.Length - 1) : Path; }
            }

            #endregion

        #endregion

        /// <summary>
        /// The report layout comes from the XMLFormat resource; MovieInfo later parses this text as
        /// XML.
        /// </summary>
        private string GetMediaInfo()
        {
            MediaInfoLib.MediaInfo miInfo = new MediaInfoLib.MediaInfo();
            miInfo.Open(this.ToString());
            miInfo.Option("Inform", Properties.Resources.XMLFormat);
            string mediaInfo = miInfo.Inform();
            miInfo.Close();
            return mediaInfo;
        }

        #region ToString override

        /// <summary>
        /// Rejoins StoragePath, which has no trailing backslash, with StorageName, which regains a
        /// leading one, giving "D:\Films\Movie.avi"; when the storage path is empty or "unknown",
        /// only the name is returned.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            if (this.StoragePath != String.Empty && this.StoragePath != "unknown")
            {
                builder.Append(this.StoragePath);
            }
            builder.Append(this.StorageName);
            return builder.ToString();
        }

        #endregion
    }
}
