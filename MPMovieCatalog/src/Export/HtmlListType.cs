/*
 * Lists three HTML list kinds: Single, Alphabetical and Paged.
 */
using System;

using MPMovieCatalog.Configuration.Sections;

namespace MPMovieCatalog.Export
{
    public enum HtmlListType
    {
        Single,
        Alphabetical,
        Paged
    }
}
