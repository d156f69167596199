/*
 * A contract for sources that expose a title and a list of fetched movies.
 */
using System;
using System.Collections.Generic;

namespace MPMovieCatalog.Util.Grabber
{
    public interface IFetchable
    {
        String Title { get; }
        List<FetchedMovie> FetchedMovies { get; }
    }
}
