/*
 * Catalog-specific ApplicationException; the constructor that takes only an inner exception wraps
 * it under the fixed message "Error executing service", while the others pass their own message
 * through.
 */
using System;

namespace MPMovieCatalog.Exception
{
    /// <summary>
    /// Summary description for MPMovieCatalogException
    /// </summary>
    [Serializable]
    public class MPMovieCatalogException : ApplicationException
    {
        #region Constructors

        public MPMovieCatalogException() : base() { }

        public MPMovieCatalogException(string message, System.Exception exception) : base(message, exception) { }

        public MPMovieCatalogException(string message) : base(message) { }

        public MPMovieCatalogException(System.Exception exception) : base("Error executing service", exception) { }

        // Needed to cross remoting, where the server's exception reaches the client.
        protected MPMovieCatalogException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        #endregion
    }
}
