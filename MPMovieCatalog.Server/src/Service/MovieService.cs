/*
 * Runs a remotable catalogue service over MediaPortal's SQLite video database and the movie
 * folders configured in MediaPortal.xml. One SQLite connection opened in the constructor is shared
 * by every call. Read methods turn query rows into domain objects and attach each movie's cast,
 * genres, files and Base64 cover art. Write methods run their statements in one transaction and
 * resolve or create the path, director, actor and genre rows they reference. A second path walks
 * the configured share folders, matches files against the supported extension filter and keeps
 * those that have no row in the files table.
 */
using System;
using System.IO;
using System.Data.SQLite;
using System.Text;
using System.Collections;
using log4net;
using MediaPortal.Util;
using MediaPortal.Profile;
using MediaPortal.Configuration;

namespace MPMovieCatalog.Service
{
  /// <summary>
  /// Extends MarshalByRefObject, so .NET Remoting clients call this object through a proxy and
  /// every query runs in the service process against its one shared connection.
  /// </summary>
  public class MovieService : MarshalByRefObject, IMovieService
  {
    private static readonly ILog log = LogManager.GetLogger(typeof(MovieService));

    /// <summary>
    /// Returns only id and title, sorted by title, for light list views that do not need cast,
    /// files or art.
    /// </summary>
    private const string MOVIE_SHORT_INFO_COMMAND = "select idMovie, strTitle from movieinfo mi order by strTitle";
    /// <summary>
    /// Selects every movie with its disc id and director name; the director is stored in the actors
    /// table and joined by idDirector, and the left joins keep movies that have no movie row or no
    /// director.
    /// </summary>
    private const string ALL_MOVIE_INFO_COMMAND = "select mi.*, m.discId, a.strActor as strDirector from movieinfo mi left join movie m on m.idMovie = mi.idMovie left join actors a on a.idActor = mi.idDirector order by mi.strTitle";
    /// <summary>
    /// The {0} is replaced by a comma-separated list of numeric ids, for example "3, 7"; the select
    /// has no ORDER BY, so rows come back in whatever order SQLite returns them.
    /// </summary>
    private const string MOVIE_INFO_COMMAND = "select mi.*, m.discId, a.strActor as strDirector from movieinfo mi left join movie m on m.idMovie = mi.idMovie left join actors a on a.idActor = mi.idDirector where mi.idMovie in ({0})";
    /// <summary>
    /// Cast query that leaves out the movie's director even when the director also has an
    /// actorlinkmovie row.
    /// </summary>
    private const string MOVIE_ACTORS_COMMAND = "select a.* from movieinfo mi, actors a, actorlinkmovie alm where a.idActor = alm.idActor and alm.idMovie = mi.idMovie and alm.idActor != mi.idDirector and mi.idMovie = @movieId";
    private const string MOVIE_GENRES_COMMAND = "select g.* from genre g, genrelinkmovie glm where g.idGenre = glm.idGenre and glm.idMovie = @movieId order by g.strGenre";
    /// <summary>
    /// Joins each file to its path row so that the folder and CD label come back with the file
    /// name.
    /// </summary>
    private const string MOVIE_FILES_COMMAND = "select f.*, p.strPath, p.cdlabel from files f, path p where p.idPath = f.idPath and f.idMovie = @movieId order by f.strFilename";

    /// <summary>
    /// Two statements in one command; ExecuteScalar reads the result of the trailing select, which
    /// is the rowid SQLite just gave the new movie row.
    /// </summary>
    private const string INSERT_MOVIE_COMMAND = "insert into movie(idPath, hasSubtitles, discId) values (@pathId, @hasSubtitles, @discId); select last_insert_rowid() as [id]";
    private const string UPDATE_MOVIE_COMMAND = "update movie set idPath = @pathId, hasSubtitles = @hasSubtitles, discId = @discId where idMovie = @movieId";
    private const string INSERT_MOVIE_INFO_COMMAND = "insert into movieinfo(idMovie, strTitle, strTagLine, idDirector, strCredits, iYear, runtime, strPlot, strPlotOutLine, fRating, IMDBID, strVotes, mpaa, iswatched, strCast, strGenre) values (@movieId, @title, @tagline, @directorId, @writer, @year, @runtime, @description, @description, @imdbRating, @imdbNumber, @imdbVotes, @mpaaRating, @isWatched, @actors, @genres)";
    private const string UPDATE_MOVIE_INFO_COMMAND = "update movieinfo set strTitle = @title, strTagLine = @tagline, idDirector = @directorId, strCredits = @writer, iYear = @year, runtime = @runtime, strPlot = @description, strPlotOutLine = @description, fRating = @imdbRating, IMDBID = @imdbNumber, strVotes = @imdbVotes, mpaa = @mpaaRating, iswatched = @isWatched, strCast = @actors, strGenre = @genres where idMovie = @movieId";
    private const string DELETE_MOVIE_INFO_COMMAND = "delete from movieinfo where idMovie = @movieId";
    
    /// <summary>
    /// The used count is the number of actorlinkmovie rows plus the number of movies the person
    /// directs; an actor with two links who directs one movie gets 3, and someone with neither gets
    /// 0 through ifnull.
    /// </summary>
    private const string ALL_ACTORS_COMMAND = "select a.idActor, a.strActor, ifnull(alm.used,0) + ifnull(mi.used,0) as used from actors a left join (select idActor, count(idActor) as used from actorlinkmovie group by idActor) alm on a.idActor = alm.idActor left join (select idDirector as idActor, count(idDirector) as used from movieInfo group by idDirector) mi on a.idActor = mi.idActor order by a.strActor";
    /// <summary>
    /// Lists every actor not already in the movie's cast, which feeds a picker; the director is not
    /// counted as cast here, so a director can still be offered as an actor.
    /// </summary>
    private const string AVAIL_ACTORS_COMMAND = "select a.* from actors a where a.idActor not in (select alm.idActor from movieinfo mi, actorlinkmovie alm where alm.idMovie = mi.idMovie and alm.idActor != mi.idDirector and mi.idMovie = @movieId)";
    /// <summary>
    /// The used count is the number of genrelinkmovie rows for each genre, or 0 when there are
    /// none.
    /// </summary>
    private const string ALL_GENRES_COMMAND = "select g.idGenre, g.strGenre, ifnull(glm.used,0) as used from genre g left join (select idGenre, count(idGenre) as used from genrelinkmovie group by idGenre) glm on g.idGenre = glm.idGenre order by g.strGenre";
    private const string AVAIL_GENRES_COMMAND = "select g.* from genre g where g.idGenre not in (select idGenre from genrelinkmovie glm where glm.idMovie = @movieId) order by g.strGenre";
    
    private const string DELETE_MOVIE_ACTORS_COMMAND = "delete from actorlinkmovie where idMovie = @movieId";
    private const string DELETE_MOVIE_GENRES_COMMAND = "delete from genrelinkmovie where idMovie = @movieId";
    /// <summary>
    /// Removes the bookmark, resume and duration rows of the movie's files before the files
    /// themselves, because those rows are found through the files table.
    /// </summary>
    private const string DELETE_MOVIE_FILES_COMMAND = "delete from bookmark where idFile in (select idFile from files where idMovie = @movieId); delete from resume where idFile in (select idFile from files where idMovie = @movieId); delete from duration where idFile in (select idFile from files where idMovie = @movieId); delete from files where idMovie = @movieId";

    private const string INSERT_MOVIE_ACTOR_COMMAND = "insert into actorlinkmovie(idMovie, idActor) values (@movieId, @actorId)";
    private const string INSERT_MOVIE_GENRE_COMMAND = "insert into genrelinkmovie(idMovie, idGenre) values (@movieId, @genreId)";
    /// <summary>
    /// Passing NULL for idActor lets SQLite assign the next rowid, which the trailing select then
    /// returns.
    /// </summary>
    private const string INSERT_ACTOR_COMMAND = "insert into actors(idActor, strActor) values (NULL, @name); select last_insert_rowid() as [id]";
    private const string UPDATE_ACTOR_COMMAND = "update actors set strActor = @name where idActor = @id";
    /// <summary>
    /// Every {0} is filled with the same id list, and the dependent actor tables are cleared before
    /// the actors rows themselves.
    /// </summary>
    private const string DELETE_ACTORS_COMMAND = "delete from actorinfo where idActor in ({0}); delete from actorinfomovies where idActor in ({0}); delete from actorlinkmovie where idActor in ({0}); delete from actors where idActor in ({0})";
    private const string INSERT_GENRE_COMMAND = "insert into genre(idGenre, strGenre) values (NULL, @name); select last_insert_rowid() as [id]";
    private const string UPDATE_GENRE_COMMAND = "update genre set strGenre = @name where idGenre = @id";
    private const string DELETE_GENRES_COMMAND = "delete from genrelinkmovie where idGenre in ({0}); delete from genre where idGenre in ({0})";
    private const string INSERT_FILE_COMMAND = "insert into files(idFile, idPath, idMovie, strFilename) values (NULL, @pathId, @movieId, @fileName); select last_insert_rowid() as [id]";
    private const string INSERT_PATH_COMMAND = "insert into path(idPath, strPath, cdlabel) values (NULL, @path, @cdLabel); select last_insert_rowid() as [id]";

    private const string FIND_ACTOR_BY_NAME_COMMAND = "select idActor from actors where strActor = @name";
    private const string FIND_GENRE_BY_NAME_COMMAND = "select idGenre from genre where strGenre = @name";
    /// <summary>
    /// Compares path and label without regard to case; the label "unknown" also matches rows whose
    /// cdlabel is NULL or empty, which is how entries without a known volume find one another.
    /// </summary>
    private const string FIND_PATH_COMMAND = "select idPath from path where upper(strPath) = upper(@path) and ((upper(cdlabel) = upper(@cdLabel)) or (@cdLabel = 'unknown' and ifnull(cdlabel, '') = ''))";
    /// <summary>
    /// The file name is compared without regard to case, under one specific path row.
    /// </summary>
    private const string FIND_FILE_COMMAND = "select idFile from files where idPath = @pathId and upper(strFilename) = upper(@fileName)";

    /// <summary>
    /// Upper bound for the sharenameN and sharepathN slots read from the movies section of
    /// MediaPortal.xml, so slots 0 through 127 are scanned.
    /// </summary>
    private const int MAXIMUM_SHARES = 128;

    //Gets reference for SqlLite Connection object, see constructor for implementation.
    private System.Data.SQLite.SQLiteConnection connection;
    #region Constructors

    /// <summary>
    /// Opens the shared connection once, and every other method uses it; when opening fails the
    /// error is only logged, so the object is still built and later queries fail on the unopened
    /// connection.
    /// </summary>
    public MovieService()
    {
      // Initialise our connection object
      try
      {
        StringBuilder connectionString = new StringBuilder();
        connectionString.Append("Data Source=");
        // The database file is VideoDatabaseV5.db3 in MediaPortal's configured database folder, so
        // the connection string becomes "Data Source=<that path>;".
        connectionString.Append(Config.GetFile(Config.Dir.Database, "VideoDatabaseV5.db3"));
        connectionString.Append(";");
        connection = new System.Data.SQLite.SQLiteConnection(connectionString.ToString());

        connection.Open();
      }
      catch (System.Exception e)
      {
        log.Error(string.Format("Error connecting database, message: {0}", e.Message), e);
      }
    }

    #endregion

    #region Service

    /// <summary>
    /// Always returns true; a client can call it just to learn whether the remote service answers.
    /// </summary>
    public bool Check()
    {
      return true;
    }

    /// <summary>
    /// Builds one MovieInfo per row that holds only Id and Name, in title order; an empty table
    /// gives an empty list, never null.
    /// </summary>
    public ArrayList FindAllMoviesShortInfo()
    {
      ArrayList movies = new ArrayList();

      using (SQLiteCommand command = new SQLiteCommand(MOVIE_SHORT_INFO_COMMAND, connection))
      {
        using (SQLiteDataReader record = command.ExecuteReader())
        {
          if (record.HasRows)
          {
            // Read each row and assign returned values to properties on movie object
            while (record.Read())
            {
               MPMovieCatalog.Domain.MovieInfo movie = new MPMovieCatalog.Domain.MovieInfo();
              
              // Assign values to movie properties
              if (record["idMovie"] != null) {
                // The id is read back through its string form, so a value that is not numeric
                // would throw a FormatException here.
                movie.Id = Int64.Parse(record["idMovie"].ToString());
              }
              movie.Name = record["strTitle"].ToString();
              
             movies.Add(movie);
            }
          }
        }
      }

      return movies;
    }

    /// <summary>
    /// Delegates to the list query with a single id and returns its first element, or null when
    /// that id has no movieinfo row.
    /// </summary>
    public MPMovieCatalog.Domain.MovieInfo FindMovieInfoById(long movieId)
    {
       ArrayList movies = FindMovieInfoByIds(new ArrayList(new long[] { movieId }));
       if (movies != null && movies.Count > 0)
       {
          IEnumerator movieEnum = movies.GetEnumerator();
          if (movieEnum.MoveNext())
          {
             return movieEnum.Current as MPMovieCatalog.Domain.MovieInfo;
          }
       }
       return null;
    }

    /// <summary>
    /// Loads complete movies: the base row, then per movie its cover art from the thumbnail cache
    /// and three follow-up queries for cast, genres and files, all on the same open connection
    /// while the outer reader is still open.
    /// </summary>
    public ArrayList FindMovieInfoByIds(ArrayList ids)
    {
       ArrayList movies = new ArrayList();

       string commandText;

       // A null or empty id list does not mean "none": it switches to the query that returns every
       // movie in title order.
       if (ids != null && ids.Count > 0)
       {
          StringBuilder parameterList = new StringBuilder();
          // Each element is unboxed as long, so a list holding any other boxed type throws
          // InvalidCastException; only numbers reach the SQL text.
          foreach (long id in ids)
          {
             if (parameterList.Length > 0)
             {
                parameterList.Append(", ");
             }
             parameterList.Append(id);
          }
          commandText = String.Format(MOVIE_INFO_COMMAND, parameterList.ToString());
       }
       else
       {
          commandText = ALL_MOVIE_INFO_COMMAND;
       }

       using (SQLiteCommand command = new SQLiteCommand(commandText, connection))
       {
          using (SQLiteDataReader record = command.ExecuteReader())
          {
             if (record.HasRows)
             {
                // Read each row and assign returned values to properties on movie object
                while (record.Read())
                {
                   //Assign Most base class properties to new object, extracting values from db row
                   MPMovieCatalog.Domain.MovieInfo movie = new MPMovieCatalog.Domain.MovieInfo();

                   // Assign values to object properties
                   movie.Id = Int64.Parse(record["idMovie"].ToString());
                   movie.Name = record["strTitle"].ToString();
                   movie.Tagline = record["strTagLine"].ToString();
                   movie.Description = record["strPlot"].ToString();
                   movie.IMDBRating = record["fRating"].ToString();
                   movie.IMDBNumber = record["IMDBID"].ToString();
                   movie.IMDBVotes = record["strVotes"].ToString();
                   movie.Year = record["iYear"].ToString();
                   movie.MPAARating = record["mpaa"].ToString();
                   movie.Director = record["strDirector"].ToString();
                   movie.Writer = record["strCredits"].ToString();
                   movie.DiscId = record["discId"].ToString();

                   // An empty, NULL or non-numeric runtime leaves Runtime at whatever value
                   // MovieInfo starts with instead of failing the whole row.
                   object attrValue = record["runtime"];
                   int runtimeValue;
                   if (attrValue != null && !string.IsNullOrEmpty(attrValue.ToString()) && int.TryParse(attrValue.ToString(), out runtimeValue))
                   {
                      movie.Runtime = runtimeValue;
                   }

                   // Only a stored value of exactly 1 counts as watched; NULL, 0 or text all give
                   // false.
                   movie.IsWatched = false;
                   attrValue = record["iswatched"];
                   int isWatchedValue;
                   if (attrValue != null && !string.IsNullOrEmpty(attrValue.ToString()) && int.TryParse(attrValue.ToString(), out isWatchedValue))
                   {
                      movie.IsWatched = isWatchedValue == 1;
                   }

                   // Cover-art cache key made of the title and the id in braces, so "Alien" with
                   // id 42 becomes "Alien{42}"; the insert, update and delete methods build the
                   // same key, and renaming a movie changes the key.
                   string cacheName = string.Format("{0}{{{1}}}", movie.Name, movie.Id);
                   // The large and small images are read whole and sent to the client as Base64
                   // text; a missing file just leaves Picture or Thumb unset.
                   string fileName = Utils.GetLargeCoverArtName(Thumbs.MovieTitle, cacheName);
                   if (System.IO.File.Exists(fileName))
                   {
                      movie.Picture = Convert.ToBase64String(System.IO.File.ReadAllBytes(fileName));
                   }
                   fileName = Utils.GetCoverArtName(Thumbs.MovieTitle, cacheName);
                   if (System.IO.File.Exists(fileName))
                   {
                      movie.Thumb = Convert.ToBase64String(System.IO.File.ReadAllBytes(fileName));
                   }

                   long movieId = movie.Id;

                   // Cast query for this movie; the director is already set from the joined
                   // strDirector column and is not added to the actor list.
                   using (SQLiteCommand movieActorsCommand = new SQLiteCommand(MOVIE_ACTORS_COMMAND, connection))
                   {
                      movieActorsCommand.Parameters.AddWithValue("@movieId", movieId);
                      using (SQLiteDataReader movieActors = movieActorsCommand.ExecuteReader())
                      {
                         if (movieActors.HasRows)
                         {
                            while (movieActors.Read())
                            {
                               MPMovieCatalog.Domain.Actor actor = new MPMovieCatalog.Domain.Actor();
                               actor.Id = Int64.Parse(movieActors["idActor"].ToString());
                               actor.Name = movieActors["strActor"].ToString();
                               movie.AddActor(actor);
                            }
                         }
                      }
                   }

                   using (SQLiteCommand movieGenresCommand = new SQLiteCommand(MOVIE_GENRES_COMMAND, connection))
                   {
                      movieGenresCommand.Parameters.AddWithValue("@movieId", movieId);
                      using (SQLiteDataReader movieGenres = movieGenresCommand.ExecuteReader())
                      {
                         if (movieGenres.HasRows)
                         {
                            while (movieGenres.Read())
                            {
                               MPMovieCatalog.Domain.Genre genre = new MPMovieCatalog.Domain.Genre();
                               genre.Id = Int64.Parse(movieGenres["idGenre"].ToString());
                               genre.Name = movieGenres["strGenre"].ToString();
                               movie.AddGenre(genre);
                            }
                         }
                      }
                   }

                   // Each file row carries its own path and CD label, so one movie's files may
                   // come from several folders or discs.
                   using (SQLiteCommand movieFilesCommand = new SQLiteCommand(MOVIE_FILES_COMMAND, connection))
                   {
                      movieFilesCommand.Parameters.AddWithValue("@movieId", movieId);
                      using (SQLiteDataReader movieFiles = movieFilesCommand.ExecuteReader())
                      {
                         if (movieFiles.HasRows)
                         {
                            while (movieFiles.Read())
                            {
                               MPMovieCatalog.Domain.ShareFile file = new MPMovieCatalog.Domain.ShareFile(
                                   Int64.Parse(movieFiles["idFile"].ToString()),
                                   movieFiles["strFilename"].ToString(),
                                   movieFiles["strPath"].ToString(),
                                   movieFiles["cdlabel"].ToString());
                               movie.AddFile(file);
                            }
                         }
                      }
                   }
                   // A movie is added only after its cast, genres and files are attached, so each
                   // element in the list is complete.
                   movies.Add(movie);
                }
             }
          }
       }
       return movies;
    }

    /// <summary>
    /// Rewrites a movie in one transaction: movie row, files, cast, genres, director, then the
    /// movieinfo row, and, if asked, the cover art; any failure rolls all database changes back and
    /// is rethrown as MPMovieCatalogException.
    /// </summary>
    public void UpdateMovieInfo(MPMovieCatalog.Domain.MovieInfo movieInfo, bool updatePicture)
    {
       using (SQLiteTransaction transaction = connection.BeginTransaction())
       {
          try
          {
             using (SQLiteCommand command = new SQLiteCommand(connection))
             {

                // get the path of the file (needs to be only one)
                MPMovieCatalog.Domain.ShareFile shareFile = movieInfo.Files != null && movieInfo.Files.Count > 0 ? movieInfo.Files[0] as MPMovieCatalog.Domain.ShareFile : null;
               // The first file decides the path stored on the movie row; with no files, GetPathId
               // uses the "unknown" path and label, creating that path row if needed.
               long pathId = GetPathId(shareFile, true);

               //index subtitles              
               long hasSubtitles = (HasSubtitles(shareFile)) ? 1 : 0;

                // The hasSubtitles value computed just above is taken from the first file only, as
                // 1 or 0.
                command.CommandText = UPDATE_MOVIE_COMMAND;
                command.Parameters.AddWithValue("@movieId", movieInfo.Id);
                command.Parameters.AddWithValue("@pathId", pathId);
                command.Parameters.AddWithValue("@hasSubtitles", hasSubtitles);
                command.Parameters.AddWithValue("@discId", movieInfo.DiscId);
                command.ExecuteNonQuery();

                // Update Files
                command.CommandText = DELETE_MOVIE_FILES_COMMAND;
                // Files are replaced, not merged: the old file rows and their bookmark, resume and
                // duration rows are deleted, so every file gets a new idFile after an update.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@movieId", movieInfo.Id);
                command.ExecuteNonQuery();

               if (shareFile == null)
               {
                  // "update" all files that belong to the movie
                  command.CommandText = INSERT_FILE_COMMAND;
                  // With no files, one placeholder row is stored under the "unknown" path, using
                  // the movie title as the file name, so the movie always keeps a files row.
                  command.Parameters.Clear();
                  command.Parameters.AddWithValue("@pathId", pathId);
                  command.Parameters.AddWithValue("@movieId", movieInfo.Id);
                  command.Parameters.AddWithValue("@fileName", movieInfo.Name);
                  command.ExecuteNonQuery();
               }
               else
               {
                  // "update" all files that belong to the movie
                  foreach (MPMovieCatalog.Domain.ShareFile file in movieInfo.Files)
                  {
                     // Each file resolves its own path row, creating one when its folder and label
                     // are not yet known, so files on different folders or discs keep their own
                     // locations.
                     command.CommandText = INSERT_FILE_COMMAND;
                     command.Parameters.Clear();
                     command.Parameters.AddWithValue("@pathId", GetPathId(file, true));
                     command.Parameters.AddWithValue("@movieId", movieInfo.Id);
                     command.Parameters.AddWithValue("@fileName", file.StorageName);
                     command.ExecuteNonQuery();
                  }
               }

                // Update Actors

                //Remove Current Actors
                command.CommandText = DELETE_MOVIE_ACTORS_COMMAND;
                // The existing cast links are removed first and then rebuilt from
                // movieInfo.Actors, so an actor missing from the list is unlinked, though the
                // actor row itself stays.
                command.Parameters.AddWithValue("@movieId", movieInfo.Id);
                command.ExecuteNonQuery();

                foreach (MPMovieCatalog.Domain.Actor actor in movieInfo.Actors)
                {
                   // An Id of 0 marks an actor typed in by the client; it becomes a new actors
                   // row, and the new id is written back onto the passed object before the link is
                   // made.
                   if (actor.Id == 0)
                  {
                      command.CommandText = INSERT_ACTOR_COMMAND;
                      command.Parameters.Clear();
                      command.Parameters.AddWithValue("@name", actor.Name);
                      // No name check is made here, so an Id 0 actor whose name already exists
                      // gets a second actors row with the same name.
                      actor.Id = long.Parse(command.ExecuteScalar().ToString());
                   }

                   command.CommandText = INSERT_MOVIE_ACTOR_COMMAND;
                   command.Parameters.Clear();
                   command.Parameters.AddWithValue("@movieId", movieInfo.Id);
                   command.Parameters.AddWithValue("@actorId", actor.Id);
                   command.ExecuteNonQuery();
                }
               
                // Update Genres

                //Remove Current Genres
                command.CommandText = DELETE_MOVIE_GENRES_COMMAND;
                // Genres follow the same clear-and-rebuild pattern as actors, and a genre with Id
                // 0 is first created as a new genre row.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@movieId", movieInfo.Id);
                command.ExecuteNonQuery();

                foreach (MPMovieCatalog.Domain.Genre genre in movieInfo.Genres)
                {
                   if (genre.Id == 0)
                  {
                      command.CommandText = INSERT_GENRE_COMMAND;
                      command.Parameters.Clear();
                      command.Parameters.AddWithValue("@name", genre.Name);
                      genre.Id = long.Parse(command.ExecuteScalar().ToString());
                   }

                   command.CommandText = INSERT_MOVIE_GENRE_COMMAND;
                   command.Parameters.Clear();
                   command.Parameters.AddWithValue("@movieId", movieInfo.Id);
                   command.Parameters.AddWithValue("@genreId", genre.Id);
                   command.ExecuteNonQuery();
                }

                // Update Director (Check existence first)
                long directorId = 0;

                // The director is matched by exact name among the actors rows, so a director who
                // is already on file keeps that row's id.
                command.CommandText = FIND_ACTOR_BY_NAME_COMMAND;
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", movieInfo.Director);
                object directorIdResult = command.ExecuteScalar();

                // ExecuteScalar gives null when no row matches, and only then is a new actors row
                // created for the director.
                if (directorIdResult == null)
                {
                   // Insert new Director
                   command.CommandText = INSERT_ACTOR_COMMAND;
                   command.Parameters.Clear();
                   command.Parameters.AddWithValue("@name", movieInfo.Director);
                   directorId = long.Parse(command.ExecuteScalar().ToString());
                }
                else
                {
                   directorId = long.Parse(directorIdResult.ToString());
                }

                // Update MovieInfo
                command.CommandText = UPDATE_MOVIE_INFO_COMMAND;
                // The parameter list is cleared because the same command object is reused for
                // every step; stale parameters would otherwise stay attached to the next
                // statement.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@movieId", movieInfo.Id);
                command.Parameters.AddWithValue("@title", movieInfo.Name);
                command.Parameters.AddWithValue("@tagline", movieInfo.Tagline);
                command.Parameters.AddWithValue("@directorId", directorId);
                command.Parameters.AddWithValue("@writer", movieInfo.Writer);
                command.Parameters.AddWithValue("@year", movieInfo.Year);
                // Runtime and the other fields are written as given, so the client must send the
                // whole movie; any field left empty overwrites what was stored.
                command.Parameters.AddWithValue("@runtime", movieInfo.Runtime);
                command.Parameters.AddWithValue("@description", movieInfo.Description);
                command.Parameters.AddWithValue("@imdbRating", movieInfo.IMDBRating);
                command.Parameters.AddWithValue("@imdbNumber", movieInfo.IMDBNumber);
                command.Parameters.AddWithValue("@imdbVotes", movieInfo.IMDBVotes);
                command.Parameters.AddWithValue("@mpaaRating", movieInfo.MPAARating);
                command.Parameters.AddWithValue("@isWatched", movieInfo.IsWatched ? 1 : 0);
                // Flat text copies of the genre and cast lists are stored next to the link tables,
                // joined by " / " and by newlines.
                command.Parameters.AddWithValue("@genres", movieInfo.GenresToString(" / "));
                command.Parameters.AddWithValue("@actors", movieInfo.ActorsToString("\n"));
                command.ExecuteNonQuery();

                // When updatePicture is false the cached images are left alone; when it is true
                // both images are deleted first, so an empty Picture clears the cover art.
                if (updatePicture)
                {
                   // The cache key comes from the incoming Name and Id, so after a rename only
                   // images stored under the new title are deleted.
                   SaveCoverArt(String.Format("{0}{{{1}}}", movieInfo.Name, movieInfo.Id), movieInfo.Picture);
                }
                // Commit comes last, after the image work, so a failure in any step, including
                // thumbnail creation, also discards the database changes.
                transaction.Commit();
             }
          }
          catch (System.Exception ex)
          {
             transaction.Rollback();
             log.Error("Error updating movie info", ex);
             // Only the message text of the original exception reaches the remote caller; the full
             // exception with its stack trace goes to the log.
             throw new MPMovieCatalog.Exception.MPMovieCatalogException(string.Format("Error updating movie info: {0}", ex.Message));
          }
       }
    }

    /// <summary>
    /// Returns every genre not yet linked to the given movie, sorted by name; a movie id with no
    /// links yields every genre.
    /// </summary>
    public ArrayList FindAvailableGenres(long movieId)
    {
      ArrayList availableGenres = new ArrayList();

      using (SQLiteCommand command = new SQLiteCommand(AVAIL_GENRES_COMMAND, connection))
      {
        command.Parameters.AddWithValue("@movieId", movieId);
      
        using (SQLiteDataReader genres = command.ExecuteReader())
        {
          if (genres.HasRows)
          {
            while (genres.Read())
            {
              MPMovieCatalog.Domain.Genre genre = new MPMovieCatalog.Domain.Genre();
              genre.Id = Int64.Parse(genres["idGenre"].ToString());
              genre.Name = genres["strGenre"].ToString();
              availableGenres.Add(genre);
            }
          }
        }
      }

      return availableGenres;
    }

    public ArrayList FindAvailableActors(long movieId)
    {
      ArrayList availableActors = new ArrayList();

      using (SQLiteCommand command = new SQLiteCommand(AVAIL_ACTORS_COMMAND, connection))
      {
        // The movie id is sent as a parameter; for an id with no movieinfo row the inner select is
        // empty, so every actor is returned.
        command.Parameters.AddWithValue("@movieId", movieId);

        using (SQLiteDataReader actors = command.ExecuteReader())
        {
          if (actors.HasRows)
          {
            while (actors.Read())
            {
              MPMovieCatalog.Domain.Actor actor = new MPMovieCatalog.Domain.Actor();
              actor.Id = Int64.Parse(actors["idActor"].ToString());
              actor.Name = actors["strActor"].ToString();
              availableActors.Add(actor);
            }
          }
        }
      }

      return availableActors;
    }

    /// <summary>
    /// Creates a movie and returns its new id, inside one transaction; the steps mirror
    /// UpdateMovieInfo, but the movie row comes first because every later insert needs the id it
    /// produces.
    /// </summary>
    public long InsertMovieInfo(MPMovieCatalog.Domain.MovieInfo movieInfo)
    {
       // Stays 0 until the movie row is inserted; on failure the method throws instead of
       // returning this value.
       long movieId = 0;

       using (SQLiteTransaction transaction = connection.BeginTransaction())
       {
          try
          {
             using (SQLiteCommand command = new SQLiteCommand(connection))
             {

                // get the path of the file (needs to be only one)
                MPMovieCatalog.Domain.ShareFile shareFile = movieInfo.Files != null && movieInfo.Files.Count > 0 ? movieInfo.Files[0] as MPMovieCatalog.Domain.ShareFile : null;
               // The first file's folder becomes the movie's path, and with no files the "unknown"
               // path row is looked up or created.
               long pathId = GetPathId(shareFile, true);             
               
               //index subtitles
               long hasSubtitles = (HasSubtitles(shareFile)) ? 1 : 0;              

               // Insert Movie
               command.CommandText = INSERT_MOVIE_COMMAND;
               command.Parameters.AddWithValue("@pathId", pathId);
               command.Parameters.AddWithValue("@hasSubtitles", hasSubtitles);
               command.Parameters.AddWithValue("@discId", movieInfo.DiscId);
               // The trailing last_insert_rowid select returns the new id as an object, which is
               // parsed through its string form.
               movieId = long.Parse(command.ExecuteScalar().ToString());

               // As in the update, a movie with no files gets one placeholder file row named after
               // its title.
               if (shareFile == null)
               {
                  // store all found files
                  command.CommandText = INSERT_FILE_COMMAND;
                  command.Parameters.Clear();
                  command.Parameters.AddWithValue("@pathId", pathId);
                  command.Parameters.AddWithValue("@movieId", movieId);
                  command.Parameters.AddWithValue("@fileName", movieInfo.Name);
                  command.ExecuteNonQuery();
               }
               else
               {
                  // store all found files
                  foreach (MPMovieCatalog.Domain.ShareFile file in movieInfo.Files)
                  {
                     command.CommandText = INSERT_FILE_COMMAND;
                     command.Parameters.Clear();
                     // Each file finds or creates its own path row, keyed by folder and CD label.
                     command.Parameters.AddWithValue("@pathId", GetPathId(file, true));
                     command.Parameters.AddWithValue("@movieId", movieId);
                     command.Parameters.AddWithValue("@fileName", file.StorageName);
                     command.ExecuteNonQuery();
                  }
               }

                // Insert Director (Check existence first)
                long directorId = 0;

                // The director must exist in actors before the movieinfo row is written, since
                // that row stores only idDirector.
                command.CommandText = FIND_ACTOR_BY_NAME_COMMAND;
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", movieInfo.Director);
                object directorIdResult = command.ExecuteScalar();

                if (directorIdResult == null)
                {
                   // Insert new Director
                   command.CommandText = INSERT_ACTOR_COMMAND;
                   command.Parameters.Clear();
                   command.Parameters.AddWithValue("@name", movieInfo.Director);
                   directorId = long.Parse(command.ExecuteScalar().ToString());
                }
                else
                {
                   directorId = long.Parse(directorIdResult.ToString());
                }

                // Insert MovieInfo
                command.CommandText = INSERT_MOVIE_INFO_COMMAND;
                // The movieinfo row shares its key with the movie row just created, which is how
                // the two tables stay paired.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@movieId", movieId);
                command.Parameters.AddWithValue("@title", movieInfo.Name);
                command.Parameters.AddWithValue("@tagline", movieInfo.Tagline);
                command.Parameters.AddWithValue("@directorId", directorId);
                command.Parameters.AddWithValue("@writer", movieInfo.Writer);
                command.Parameters.AddWithValue("@year", movieInfo.Year);
                command.Parameters.AddWithValue("@runtime", movieInfo.Runtime);
                command.Parameters.AddWithValue("@description", movieInfo.Description);
                command.Parameters.AddWithValue("@imdbRating", movieInfo.IMDBRating);
                command.Parameters.AddWithValue("@imdbNumber", movieInfo.IMDBNumber);
                command.Parameters.AddWithValue("@imdbVotes", movieInfo.IMDBVotes);
                command.Parameters.AddWithValue("@mpaaRating", movieInfo.MPAARating);
                command.Parameters.AddWithValue("@isWatched", movieInfo.IsWatched ? 1 : 0);
                command.Parameters.AddWithValue("@genres", movieInfo.GenresToString(" / "));
                command.Parameters.AddWithValue("@actors", movieInfo.ActorsToString("\n"));
                command.ExecuteNonQuery();

                // Update Actors
                foreach (MPMovieCatalog.Domain.Actor actor in movieInfo.Actors)
                {
                   // Actors with Id 0 are created first, and the new ids are written back onto the
                   // client's objects.
                   if (actor.Id == 0)
                  {
                      command.CommandText = INSERT_ACTOR_COMMAND;
                      command.Parameters.Clear();
                      command.Parameters.AddWithValue("@name", actor.Name);
                      actor.Id = long.Parse(command.ExecuteScalar().ToString());
                   }

                   // Link rows go in without a duplicate check, so an actor listed twice is linked
                   // twice.
                   command.CommandText = INSERT_MOVIE_ACTOR_COMMAND;
                   command.Parameters.Clear();
                   command.Parameters.AddWithValue("@movieId", movieId);
                   command.Parameters.AddWithValue("@actorId", actor.Id);
                   command.ExecuteNonQuery();
                }
               
                // Update Genres
                foreach (MPMovieCatalog.Domain.Genre genre in movieInfo.Genres)
                {
                   // Genres with Id 0 become new genre rows before they are linked.
                   if (genre.Id == 0)
                  {
                      command.CommandText = INSERT_GENRE_COMMAND;
                      command.Parameters.Clear();
                      command.Parameters.AddWithValue("@name", genre.Name);
                      genre.Id = long.Parse(command.ExecuteScalar().ToString());
                   }

                   command.CommandText = INSERT_MOVIE_GENRE_COMMAND;
                   command.Parameters.Clear();
                   command.Parameters.AddWithValue("@movieId", movieId);
                   command.Parameters.AddWithValue("@genreId", genre.Id);
                   command.ExecuteNonQuery();
                }

                // Update Picture
                SaveCoverArt(String.Format("{0}{{{1}}}", movieInfo.Name, movieId), movieInfo.Picture);
             }

             // Commit transaction
             transaction.Commit();
             // The id is returned only after the commit, so callers see ids of saved rows only.
             return movieId;
          }
          catch (System.Exception ex)
          {
             transaction.Rollback();
             log.Error("Error inserting movie info", ex);
             throw new MPMovieCatalog.Exception.MPMovieCatalogException(string.Format("Error inserting movie info: {0}", ex.Message));
          }
       }
    }

    /// <summary>
    /// Removes a movie's links, files and movieinfo row in one transaction, then deletes its cached
    /// images.
    /// </summary>
    public void DeleteMovieInfo(MPMovieCatalog.Domain.MovieInfo movie)
    {
      // There is no catch here; if a statement throws, the transaction is disposed without Commit,
      // which in ADO.NET discards the uncommitted changes, and the exception reaches the caller
      // unwrapped.
      using (SQLiteTransaction transaction = connection.BeginTransaction())
      {
        using (SQLiteCommand command = new SQLiteCommand(connection))
        {
      
          // Remove Actors Links
          command.CommandText = DELETE_MOVIE_ACTORS_COMMAND;
          // Link rows are deleted before the movieinfo row, so that no actor or genre link is left
          // pointing at a deleted movie.
          command.Parameters.AddWithValue("@movieId", movie.Id);
          command.ExecuteNonQuery();

          
          // Remove Genre Links
          command.CommandText = DELETE_MOVIE_GENRES_COMMAND;
          command.Parameters.Clear();
          command.Parameters.AddWithValue("@movieId", movie.Id);
          command.ExecuteNonQuery();

          // Delete Files
          command.CommandText = DELETE_MOVIE_FILES_COMMAND;
          // Also deletes the bookmark, resume and duration rows that hang off each file.
          command.Parameters.Clear();
          command.Parameters.AddWithValue("@movieId", movie.Id);
          command.ExecuteNonQuery();

          // Delete MovieInfo
          command.CommandText = DELETE_MOVIE_INFO_COMMAND;
          command.Parameters.Clear();
          command.Parameters.AddWithValue("@movieId", movie.Id);
          command.ExecuteNonQuery();

          // Delete cached image
          string cachePath = String.Format("{0}{{{1}}}", movie.Name, movie.Id);
          // The image key is built from the passed object's Name and Id, so the caller must send
          // the current title or the images are not found.
          Utils.FileDelete(Utils.GetLargeCoverArtName(Thumbs.MovieTitle, cachePath));
          Utils.FileDelete(Utils.GetCoverArtName(Thumbs.MovieTitle, cachePath));

          // Commit comes after the image deletes; the deletes touch only the disk and are not
          // covered by the transaction.
          transaction.Commit();
        }
      }
    }

    /// <summary>
    /// Returns the configured share roots, each with its folder tree attached as children; passing
    /// null for files makes the walk skip file listing.
    /// </summary>
    public ArrayList GetShares()
    {
      ArrayList shares = new ArrayList();
      // WalkShares fills the list in place, so an empty list comes back when no share slot is set.
      WalkShares(shares, null);
      return shares;
    }

    /// <summary>
    /// Lists the files of one folder, without going into subfolders, that match a comma-separated
    /// pattern list, as ShareFile objects tagged with the folder's CD label.
    /// </summary>
    public ArrayList GetFiles(string path, string filter)
    {
      ArrayList files = new System.Collections.ArrayList();
      ArrayList list = new System.Collections.ArrayList();

      // Folders outside every configured share yield an empty list and a warning, so clients can
      // only list configured locations.
      if (!IsWithinShares(path))
      {
        log.Warn(string.Format("Path is not part of a configured share: {0}", path));
        return files;
      }

      DirectoryInfo directory = new DirectoryInfo(path);

      try
      {
        // An empty filter becomes "*.*"; ".avi,.mkv" becomes the patterns "*.avi" and "*.mkv", and
        // each pattern is a separate GetFiles call.
        ArrayList filters = ConvertFileFilterToArray(filter);
        foreach (string filterElement in filters)
        {
          // A file that matches two patterns is added twice, because the results of each pattern
          // are simply appended.
          list.AddRange(directory.GetFiles(filterElement));
        }
      }
      catch (System.Exception ex)
      {
        log.Error(string.Format("Error getting file list for path: {0}, message: {1}", path, ex.Message), ex);
      }

      // The label is looked up once per folder, and every file in it gets the same label.
      string volumeName = GetCDLabel(path);
      foreach (FileInfo foundFile in list)
      {
        // Files whose pattern search threw are missing from the list, but files found by earlier
        // patterns are still returned.
        MPMovieCatalog.Domain.ShareFile file = new MPMovieCatalog.Domain.ShareFile(foundFile.Name, foundFile.DirectoryName, volumeName);
        files.Add(file);
      }
      return files;
    }

    /// <summary>
    /// Scans every configured share and its subfolders and returns the files that have no row in
    /// the files table, sorted.
    /// </summary>
    public ArrayList GetNewFiles()
    {
      ArrayList allFiles = new ArrayList();
      ArrayList newFiles = new ArrayList();

      // Passing null for shares makes WalkShares only gather files, not build the share list.
      WalkShares(null, allFiles);
      foreach (MPMovieCatalog.Domain.ShareFile file in allFiles)
      {
        // Each file costs one or two small queries: the path lookup, and the file lookup only when
        // the path is known.
        if (isFileNew(file))
        {
          newFiles.Add(file);
        }
      }
      // ArrayList.Sort uses ShareFile's own comparison, so the elements must be comparable or Sort
      // throws.
      newFiles.Sort();
      return newFiles;
    }
    /// <summary>
    /// Returns every genre with its usage count, sorted by name, as ReferenceItem objects for a
    /// management screen.
    /// </summary>
    public ArrayList FindAllGenres()
    {
       ArrayList genres = new ArrayList();

       using (SQLiteCommand command = new SQLiteCommand(ALL_GENRES_COMMAND, connection))
       {
          using (SQLiteDataReader record = command.ExecuteReader())
          {
             if (record.HasRows)
             {
                while (record.Read())
                {
                   MPMovieCatalog.Domain.ReferenceItem item = new MPMovieCatalog.Domain.ReferenceItem();
                   item.Id = Int64.Parse(record["idGenre"].ToString());
                   item.Name = record["strGenre"].ToString();
                   // The count comes from ALL_GENRES_COMMAND and is never NULL, thanks to ifnull
                   // there.
                   item.Used = int.Parse(record["used"].ToString());
                   genres.Add(item);
                }
             }
          }
       }

       return genres;
    }

    /// <summary>
    /// An Id of 0 means insert, any other Id means rename; the returned id is the new rowid or the
    /// unchanged Id.
    /// </summary>
    public long InsertOrUpdateGenre(MPMovieCatalog.Domain.ReferenceItem genre)
    {
       string errorMessage = genre.Id == 0 ? "Error insert genre" : "Error update genre";
       return InsertOrUpdateReferenceItem(genre, INSERT_GENRE_COMMAND, UPDATE_GENRE_COMMAND, errorMessage);
    }

    /// <summary>
    /// A null or empty list deletes nothing.
    /// </summary>
    public void DeleteGenres(ArrayList ids)
    {
       DeleteReferenceItems(ids, DELETE_GENRES_COMMAND, "Error delete genre");
    }

    /// <summary>
    /// Deletes a single genre by wrapping its id in a one-element list.
    /// </summary>
    public void DeleteGenre(MPMovieCatalog.Domain.ReferenceItem genre)
    {
       DeleteReferenceItems(new ArrayList(new long[] { genre.Id }), DELETE_GENRES_COMMAND, "Error delete genre");
    }

    /// <summary>
    /// Returns all actors and directors with usage counts, sorted by name.
    /// </summary>
    public ArrayList FindAllActors()
    {
       ArrayList actors = new ArrayList();

       using (SQLiteCommand command = new SQLiteCommand(ALL_ACTORS_COMMAND, connection))
       {
          using (SQLiteDataReader record = command.ExecuteReader())
          {
             if (record.HasRows)
             {
                while (record.Read())
                {
                   MPMovieCatalog.Domain.ReferenceItem item = new MPMovieCatalog.Domain.ReferenceItem();
                   item.Id = Int64.Parse(record["idActor"].ToString());
                   item.Name = record["strActor"].ToString();
                   // The count includes directing credits, so a person used only as a director
                   // still shows as in use.
                   item.Used = int.Parse(record["used"].ToString());
                   actors.Add(item);
                }
             }
          }
       }

       return actors;
    }

    /// <summary>
    /// Same insert-or-rename rule as for genres, run against the actors table.
    /// </summary>
    public long InsertOrUpdateActor(MPMovieCatalog.Domain.ReferenceItem actor)
    {
       string errorMessage = actor.Id == 0 ? "Error insert actor" : "Error update actor";
       return InsertOrUpdateReferenceItem(actor, INSERT_ACTOR_COMMAND, UPDATE_ACTOR_COMMAND, errorMessage);
    }

    /// <summary>
    /// Removes the actor's info, info-movie and link rows as well as the actor row.
    /// </summary>
    public void DeleteActor(MPMovieCatalog.Domain.ReferenceItem actor)
    {
       DeleteReferenceItems(new ArrayList(new long[] { actor.Id }), DELETE_ACTORS_COMMAND, "Error delete actor");
    }

    /// <summary>
    /// Deletes several actors in one transaction; null or empty lists do nothing.
    /// </summary>
    public void DeleteActors(ArrayList ids)
    {
       DeleteReferenceItems(ids, DELETE_ACTORS_COMMAND, "Error delete actor");
    }

    private long InsertOrUpdateReferenceItem(MPMovieCatalog.Domain.ReferenceItem referenceItem, string insertCommand, string updateCommand, string errorMessage)
    {
       using (SQLiteTransaction transaction = connection.BeginTransaction())
       {
          try
          {
             using (SQLiteCommand command = new SQLiteCommand(connection))
             {
                long referenceItemId = referenceItem.Id;
                // Id 0 means the item is new; the insert command's trailing select supplies the
                // generated id.
                if (referenceItemId == 0)
                {
                   command.CommandText = insertCommand;
                   command.Parameters.AddWithValue("@name", referenceItem.Name);
                   referenceItemId  = long.Parse(command.ExecuteScalar().ToString());
                }
                else
                {
                   // Renaming an id that does not exist changes no row, raises no error, and still
                   // returns that id.
                   command.CommandText = updateCommand;
                   command.Parameters.AddWithValue("@id", referenceItemId);
                   command.Parameters.AddWithValue("@name", referenceItem.Name);
                   command.ExecuteNonQuery();
                }

                transaction.Commit();
                // Returned only after the commit.
                return referenceItemId;
             }
          }
          catch (System.Exception ex)
          {
             transaction.Rollback();
             log.Error(errorMessage, ex);
             // The caller receives a service exception that carries only the message text; the
             // original is kept in the log.
             throw new MPMovieCatalog.Exception.MPMovieCatalogException(string.Format("{0}: {1}", errorMessage, ex.Message));
          }
       }
    }

    /// <summary>
    /// Deletes actors or genres by id in one transaction, putting the joined numeric ids into every
    /// {0} of the template.
    /// </summary>
    private void DeleteReferenceItems(ArrayList ids, string deleteCommand, string errorMessage)
    {
       // Null or empty input returns without touching the database.
       if (ids != null && ids.Count > 0)
       {
          StringBuilder parameterList = new StringBuilder();
          foreach (long id in ids)
          {
             if (parameterList.Length > 0)
             {
                parameterList.Append(", ");
             }
             parameterList.Append(id);
          }
          // For ids 4 and 9 the genre template becomes "delete from genrelinkmovie where idGenre
          // in (4, 9); delete from genre where idGenre in (4, 9)".
          string commandText = String.Format(deleteCommand, parameterList.ToString());

          // All statements in the template commit together or roll back together.
          using (SQLiteTransaction transaction = connection.BeginTransaction())
          {
             try
             {
                using (SQLiteCommand command = new SQLiteCommand(commandText, connection))
                {
                   command.ExecuteNonQuery();
                }

                transaction.Commit();
             }
             catch (System.Exception ex)
             {
                transaction.Rollback();
                log.Error(errorMessage, ex);
                throw new MPMovieCatalog.Exception.MPMovieCatalogException(string.Format("{0}: {1}", errorMessage, ex.Message));
             }
          }
       }
    }


    #endregion

    #region Private Items
    /// <summary>
    /// Deletes the movie's cached images under the cache key, so old files cannot be shown, and
    /// makes new ones from a non-empty Base64 picture; a null or empty picture leaves no cover art.
    /// </summary>
    private void SaveCoverArt(string cachePath, string picture)
    {
      Utils.FileDelete(Utils.GetLargeCoverArtName(Thumbs.MovieTitle, cachePath));
      Utils.FileDelete(Utils.GetCoverArtName(Thumbs.MovieTitle, cachePath));

      if (picture != null && picture != string.Empty)
      {
        string largeThumb = Utils.GetLargeCoverArtName(Thumbs.MovieTitle, cachePath);
        string smallThumb = Utils.GetCoverArtName(Thumbs.MovieTitle, cachePath);

        // The Base64 picture is decoded into a temporary file because the thumbnail helper reads
        // its source from disk; a malformed Base64 string throws and rolls the transaction back.
        byte[] pictureBytes = Convert.FromBase64String(picture);
        string tempFile = Path.GetTempFileName();
        File.WriteAllBytes(tempFile, pictureBytes);
        // The small thumbnail is made only if the large one was created, and the temporary file
        // is deleted afterwards either way.
        if (File.Exists(tempFile))
        {
          try
          {
            //Create necessary Thumbs
            if (Picture.CreateThumbnail(tempFile, largeThumb, (int)Thumbs.ThumbLargeResolution, (int)Thumbs.ThumbLargeResolution, 0, Thumbs.SpeedThumbsSmall))
              Picture.CreateThumbnail(tempFile, smallThumb, (int)Thumbs.ThumbResolution, (int)Thumbs.ThumbResolution, 0, Thumbs.SpeedThumbsLarge);
          }
          finally
          {
            File.Delete(tempFile);
          }
        }
      }
    }

    /// <summary>
    /// Depth-first walk: each subfolder becomes a child Share of its parent and, when a file list
    /// is given, its matching files are appended before its own subfolders are walked.
    /// </summary>
    private void WalkDirectoryTree(MPMovieCatalog.Domain.Share shareRoot, ArrayList files, string fileFilter)
    {
      try
      {
        // If listing subfolders fails, for example because of access rights, the error is logged
        // and this branch is dropped without stopping the rest of the walk.
        DirectoryInfo root = new DirectoryInfo(shareRoot.Path);
        DirectoryInfo[] directories = root.GetDirectories();

        foreach (DirectoryInfo directory in directories)
        {
          // Child shares use the folder name as their name and its full path as their path.
          MPMovieCatalog.Domain.Share childShare = new MPMovieCatalog.Domain.Share(directory.Name, directory.FullName);
          shareRoot.AddChild(childShare);
          if (files != null)
          {
            // Each folder is checked against the configured shares again inside GetFiles, which
            // re-reads MediaPortal.xml once per folder.
            files.AddRange(GetFiles(childShare.Path, fileFilter));
          }
          // A failure deeper in the tree is caught inside that call, so the remaining sibling
          // folders here are still walked.
          WalkDirectoryTree(childShare, files, fileFilter);
        }
      }
      catch (System.Exception ex)
      {
        log.Error(string.Format("Error getting tree for share: {0}, message: {1}", shareRoot.Path, ex.Message), ex);
      }
    }

    /// <summary>
    /// Returns the drive serial for DVD paths and "unknown" for anything else or when the check
    /// throws; "unknown" matches the default label in GetPathId and the special case in
    /// FIND_PATH_COMMAND.
    /// </summary>
    private string GetCDLabel(string path)
    {
      string volumeName = "unknown";
      try
      {
        // Only DVD paths get a volume id, so files on fixed disks all share the "unknown" label.
        if (Utils.IsDVD(path))
        {
          volumeName = Utils.GetDriveSerial(path);
        }
        return volumeName;
      }
      catch (System.Exception ex)
      {
        log.Error(string.Format("Error getting volume name for path: {0}, message: {1}", path, ex.Message), ex);
      }
      return volumeName;
    }

    /// <summary>
    /// Finds the path row for a file's folder and CD label, optionally creating it; returns 0 when
    /// it is not found and createNew is false.
    /// </summary>
    private long GetPathId(MPMovieCatalog.Domain.ShareFile file, bool createNew)
    {
       using (SQLiteCommand command = new SQLiteCommand(connection))
       {
          long pathId = 0;
          // A null file is treated as folder "unknown" with label "unknown", which gives
          // placeholder files one shared path row.
          string cdLabel = "unknown";
          string path = "unknown";

          object result = null;
          if (file != null)
          {
             cdLabel = file.CDLabel;
             path = file.StoragePath;
          }

          // get path id
          command.CommandText = FIND_PATH_COMMAND;
          // Cleared even though the command is new, so the lookup always starts with exactly these
          // two parameters.
          command.Parameters.Clear();
          command.Parameters.AddWithValue("@path", path);
          command.Parameters.AddWithValue("@cdLabel", cdLabel);
          // Path and label are compared without regard to case, so "D:\Movies" and "d:\movies"
          // resolve to the same row.
          result = command.ExecuteScalar();

          // if no path found create a new one
          if (result != null)
          {
             pathId = long.Parse(result.ToString());
          }
          else if (createNew)
          {
             // New path rows keep the folder text exactly as given.
             command.CommandText = INSERT_PATH_COMMAND;
             command.Parameters.Clear();
             command.Parameters.AddWithValue("@path", path);
             command.Parameters.AddWithValue("@cdLabel", cdLabel);
             pathId = long.Parse(command.ExecuteScalar().ToString());
          }
          return pathId;
       }
    }

    /// <summary>
    /// A file counts as new unless both its path row and a files row with the same name under that
    /// path exist.
    /// </summary>
    private bool isFileNew(MPMovieCatalog.Domain.ShareFile file)
    {
      // check if file is new
      long pathId = GetPathId(file, false);
      // Unknown folders return early as new, with no files query.
      if (pathId > 0)
      {
        using (SQLiteCommand command = new SQLiteCommand(connection))
        {
          command.CommandText = FIND_FILE_COMMAND;
          command.Parameters.Clear();
          command.Parameters.AddWithValue("@pathId", pathId);
          command.Parameters.AddWithValue("@fileName", file.StorageName);
          object result = command.ExecuteScalar();
          // Any matching row, whatever movie it belongs to, marks the file as already catalogued.
          if (result != null)
          {
            return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Decides whether a movie file has subtitles, either from its own name or from a sibling file
    /// with the same base name and a subtitle extension; a null file gives false.
    /// </summary>
    private bool HasSubtitles(MPMovieCatalog.Domain.ShareFile file)
    {
    //index subtitles
    bool hasSubtitles = false;
    // Names containing ".ifo" or ".vob" anywhere count as having subtitles at once, with no disk
    // check.
    if (file != null)
      {
        // Both names are lowered before the search, so ".VOB" matches too.
        hasSubtitles = (file.Name.ToLower().IndexOf(".ifo") >= 0 || file.Name.ToLower().IndexOf(".vob") >= 0);
        if (!hasSubtitles)
        {
          // Each extension is tried in turn as a replacement for the movie file's own extension.
          string[] subtitleExtensions = new string[]{ 
              ".utf" ,".utf8", ".utf-8", //UTF-8 encoded SUB-
              ".sub", //MicroDVD, SubViewer 1.0/2.0, DVDSubtitle
              ".srt", //Subripper
              ".smi", //SAMI
              ".rt", //RealText
              ".txt", //MPsub
              ".ssa", //SSA v2
              ".aqt", //AQTsub
              ".jss",//JACOsub
              ".ass",//SSA v4 or ASS v4
              ".idx", ".ifo" };

          foreach (string currExt in subtitleExtensions)
          {
            // The path comes from file.ToString(); if that yields "D:\Movies\Film.avi", the first
            // check is "D:\Movies\Film.utf" and the loop stops at the first file that exists.
            if (File.Exists(Path.ChangeExtension(file.ToString(), currExt)))
            {
              hasSubtitles = true;
              break;
            }
          }
        }
      }
      return hasSubtitles;
    }

    /// <summary>
    /// Reads every share slot from MediaPortal.xml and, for each named share, fills shares and/or
    /// files as requested, then walks the folder tree under it.
    /// </summary>
    private void WalkShares(ArrayList shares, ArrayList files)
    {
      using (Settings xmlreader = new Settings(Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
      {
        // The filter is built once per walk and reused for every folder.
        string fileFilter = GetSupportedFilesFilter();

        // The loop does not stop at an empty slot, so gaps in the numbering are allowed and all
        // slots up to the limit are checked.
        for (int shareIndex = 0; shareIndex < MAXIMUM_SHARES; shareIndex++)
        {
          string shareNameKey = string.Format("sharename{0}", shareIndex);
          string sharePathKey = string.Format("sharepath{0}", shareIndex);

          // Keys are numbered by slot, for example sharename3 and sharepath3, in the movies
          // section.
          string shareName = xmlreader.GetValueAsString("movies", shareNameKey, "");
          string sharePath = xmlreader.GetValueAsString("movies", sharePathKey, "");

          // Only the name decides whether a slot is used; a named slot with an empty path is still
          // added and walked.
          if (shareName != null && shareName.Length > 0)
          {
            MPMovieCatalog.Domain.Share share = new MPMovieCatalog.Domain.Share(shareName, sharePath);
            if (shares != null)
            {
              shares.Add(share);
            }
            if (files != null)
            {
              // Files directly in the share root are gathered here, since WalkDirectoryTree only
              // lists files in subfolders.
              files.AddRange(GetFiles(share.Path, fileFilter));
            }
            // The tree is built even when only files were asked for, because the walk is what
            // visits the subfolders.
            WalkDirectoryTree(share, files, fileFilter);
          }
        }
      }
    }

    /// <summary>
    /// Returns true only when the path is a configured share root or lies inside one; empty or
    /// unparsable paths are false.
    /// </summary>
    private bool IsWithinShares(string path)
    {
      if (string.IsNullOrEmpty(path))
      {
        return false;
      }
      string fullPath;
      try
      {
        // GetFullPath resolves relative segments such as "..", and trailing separators are trimmed
        // so "D:\Movies\" and "D:\Movies" compare equal.
        fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
      }
      catch (System.Exception)
      {
        return false;
      }
      // The configuration is re-read on every call, so changes to the shares apply without a
      // restart.
      using (Settings xmlreader = new Settings(Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
      {
        for (int shareIndex = 0; shareIndex < MAXIMUM_SHARES; shareIndex++)
        {
          string shareName = xmlreader.GetValueAsString("movies", string.Format("sharename{0}", shareIndex), "");
          string sharePath = xmlreader.GetValueAsString("movies", string.Format("sharepath{0}", shareIndex), "");
          // Unlike WalkShares, this check skips slots whose path is empty as well as unnamed ones.
          if (string.IsNullOrEmpty(shareName) || string.IsNullOrEmpty(sharePath))
          {
            continue;
          }
          string root;
          try
          {
            // A configured path that cannot be resolved is skipped instead of failing the whole
            // check.
            root = Path.GetFullPath(sharePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
          }
          catch (System.Exception)
          {
            continue;
          }
          // Appending a separator before the prefix test means root "D:\Movies" accepts
          // "D:\Movies\Action" but not "D:\MoviesOld"; a drive root "D:\" trims to "D:", so its
          // prefix is "D:\" again.
          if (string.Equals(fullPath, root, StringComparison.OrdinalIgnoreCase) ||
              fullPath.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
          {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Builds the comma-separated pattern list from the movies extensions setting; the default ".*"
    /// becomes "*.*".
    /// </summary>
    private string GetSupportedFilesFilter()
    {
      // construct list for file select
      string fileFilter = "";
      using (Settings xmlreader = new Settings(Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
      {
        // The setting is read as one string, and each comma-separated entry is handled on its own.
        string extensions = xmlreader.GetValueAsString("movies", "extensions", ".*");
        foreach (string extension in extensions.Split(','))
        {
          if (fileFilter.Length > 0)
          {
            fileFilter += ",";
          }
          // ".avi,.mkv" becomes "*.avi,*.mkv"; entries are not trimmed, so a space after a comma
          // leaves that entry without the "*" prefix.
          fileFilter += extension.StartsWith(".") ? "*" + extension : extension;
        }
      }
      return fileFilter;
    }

    /// <summary>
    /// Splits a comma-separated filter into search patterns for DirectoryInfo.GetFiles, adding "*"
    /// in front of entries that start with a dot.
    /// </summary>
    private ArrayList ConvertFileFilterToArray(string filter)
    {
      ArrayList filtersArray = new ArrayList();
      // Null or empty input falls back to the single pattern "*.*", which lists every file.
      if (!string.IsNullOrEmpty(filter))
      {
        foreach (string filterElement in filter.Split(','))
        {
          // Entries that already start with "*", such as those from GetSupportedFilesFilter, pass
          // through unchanged.
          filtersArray.Add(filterElement.StartsWith(".") ? "*" + filterElement : filterElement);
        }
      }
      else
      {
        filtersArray.Add("*.*");
      }
      return filtersArray;
    }
    #endregion
  }
}
