namespace MPMovieCatalog.Exception {
    public class MPMovieCatalogException : System.Exception {
        public MPMovieCatalogException(string message) : base(message) { }
        public MPMovieCatalogException(string message, System.Exception t) : base(message, t) { }
    }
}
