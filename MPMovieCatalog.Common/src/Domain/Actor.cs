/*
 * Actor credited on a movie; it adds nothing to NamedEntity, so it sorts by Name.
 */
using System;

namespace MPMovieCatalog.Domain
{
    /// <summary>
    /// Summary description for Actor
    /// </summary>
    [Serializable]
    public class Actor : NamedEntity
    {
        #region Constructors

        public Actor() : base() { }

        #endregion

    }
}
