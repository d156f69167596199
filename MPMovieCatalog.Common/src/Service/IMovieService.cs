/*
 * Remoting contract of the catalogue service: the server publishes MovieService under it and the
 * client reaches it through MovieServiceFactory.
 */
using System.Collections;
using MPMovieCatalog.Domain;

namespace MPMovieCatalog.Service
{
    /// <summary>
    /// Remoting contract of the catalogue service. FileChooseForm shows what two of its calls
    /// return: GetShares gives a tree of shares, and GetFiles gives the files for a share's path.
    /// </summary>
    public interface IMovieService
    {
        bool Check();

        MovieInfo FindMovieInfoById(long movieId);
        ArrayList FindMovieInfoByIds(ArrayList ids);
        long InsertMovieInfo(MovieInfo movieInfo);
        void UpdateMovieInfo(MovieInfo movieInfo, bool updatePicture);
        void DeleteMovieInfo(MovieInfo movie);

        ArrayList FindAvailableGenres(long movieId);
        ArrayList FindAvailableActors(long movieId);

        /// <summary>
        /// Returns Share objects, each with a Name, a Path and Children of the same type;
        /// FileChooseForm walks Children recursively to build its folder tree.
        /// </summary>
        ArrayList GetShares();
        /// <summary>
        /// Returns ShareFile items for a share's Path; FileChooseForm passes null as the filter.
        /// </summary>
        ArrayList GetFiles(string path, string filter);
        ArrayList GetNewFiles();

        ArrayList FindAllGenres();
        long InsertOrUpdateGenre(ReferenceItem genre);
        void DeleteGenres(ArrayList ids);

        ArrayList FindAllActors();
        long InsertOrUpdateActor(ReferenceItem actor);
        void DeleteActors(ArrayList ids);
    }
}
