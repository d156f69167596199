/*
 * Named entity with an added Used count; it sorts by Name like the other entities.
 */
using System;

namespace MPMovieCatalog.Domain
{
    [Serializable]
    public class ReferenceItem : NamedEntity
    {
        #region Public properties
        public int Used { get; set; }
        #endregion
    }
}
