/*
 * Base for catalog entities that carry an Id and a Name and are ordered by Name only; Id plays no
 * part in comparison.
 */
using System;

namespace MPMovieCatalog.Domain
{
    /// <summary>
    /// Summary description for NamedEntity.
    /// </summary>
    [Serializable]
    public abstract class NamedEntity : IComparable, IComparable<NamedEntity>
    {
        public long Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Null entities sort before any entity and two nulls are equal; otherwise the names
        /// decide, with a null name sorting before any non-null name.
        /// </summary>
        public static int CompareByName(NamedEntity entity1, NamedEntity entity2)
        {
            if (entity1 == null)
            {
                if (entity2 == null)
                    return 0;
                else return -1;
            }
            else if (entity2 == null)
                return 1;
            return CompareStrings(entity1.Name, entity2.Name);
        }

        private static int CompareStrings(string s1, string s2)
        {
            if (s1 == null)
            {
                if (s2 == null)
                    return 0;
                else
                    return -1;
            }
            else if (s2 == null)
                return 1;
            // string.CompareTo compares using the current culture, so the order can change with
            // the culture the program runs under.
            return s1.CompareTo(s2);
        }

        public override string ToString()
        {
            return Name;
        }

        public int CompareTo(NamedEntity other)
        {
            return NamedEntity.CompareByName(this, other);
        }

        /// <summary>
        /// A null argument also throws ArgumentException, because null fails the NamedEntity type
        /// test.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is NamedEntity)
                return NamedEntity.CompareByName(this, (NamedEntity)obj);
            else throw new ArgumentException("Object is not a NamedEntity");
        }

    }
}
