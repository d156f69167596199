/*
 * Genre attached to a movie; it adds nothing to NamedEntity, so it sorts by Name.
 */
using System;

namespace MPMovieCatalog.Domain
{
    /// <summary>
    /// Summary description for Genre
    /// </summary>
    [Serializable]
    public class Genre : NamedEntity
    {

        #region Constructors

        public Genre() : base() { }

        #endregion

    }
}
