/*
 * Named entity with an added Used count; it sorts by Name like the other entities.
 */
namespace MPMovieCatalog.Domain
{
    public class ReferenceItem : NamedEntity
    {
        #region Public properties
        public int Used { get; set; }
        #endregion
    }
}
