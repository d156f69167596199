/*
 * Finds movies and their details through C# grabber scripts kept in the application's scripts
 * folder, and collects cover art from three image searches. FindMovie sends the cleaned,
 * URL-encoded title to each configured script that loads, and wraps each hit in a FetchedMovie
 * that records the script's file name. GetMovieInfo later resolves that same name through
 * GetGrabber and maps the grabber's IMDBMovie onto the domain MovieInfo. FindAllScripts compiles
 * every script file to list the available grabbers. GetSearchString strips bracketed text,
 * punctuation and release tags from titles before each search. Errors from loading scripts,
 * searching or fetching details are logged and give empty or null results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Windows.Forms;
using MediaPortal.GUI.Library;
using MediaPortal.Util;
using MediaPortal.Video.Database;
using MPMovieCatalog.Configuration;
using MPMovieCatalog.Configuration.Sections;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Util.Grabber;

namespace MPMovieCatalog.Util
{
    public class FetcherUtils
    {
        #region Constants
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(FetcherUtils));

        #endregion

        #region Fields
        /// <summary>
        /// Grabbers keyed by script file name. GetGrabber returns an entry found here without
        /// touching the disk.
        /// </summary>
        private static Dictionary<string, IIMDBScriptGrabber> grabbers = new Dictionary<string, IIMDBScriptGrabber>();

        #endregion

        #region Methods
        private static IIMDBScriptGrabber GetGrabber(string scriptFileName)
        {
            IIMDBScriptGrabber grabber = null;

            if (!grabbers.TryGetValue(scriptFileName, out grabber))
            {
                // The name may hold subfolders, so sub\imdb maps to scripts\sub\imdb.csscript
                // under the startup path.
                string scriptFile = string.Format(@"{0}\scripts\{1}.csscript", Application.StartupPath, scriptFileName);

                if (File.Exists(scriptFile))
                {
                    try
                    {
                        CSScriptLibrary.AsmHelper scriptFileAsm = new CSScriptLibrary.AsmHelper(CSScriptLibrary.CSScript.Load(scriptFile, null, false));
                        // The compiled script must define a class named Grabber that implements
                        // IIMDBScriptGrabber. A compile error or a failed cast is logged and gives
                        // null.
                        grabber = (IIMDBScriptGrabber)scriptFileAsm.CreateObject("Grabber");
                    }
                    catch (System.Exception ex)
                    {
                        log.Error(string.Format("Error loading grabber script: {0}, message: {1}", scriptFile, ex.Message), ex);
                    }
                }
                else
                {
                    log.Error(string.Format("Grabber script not found: {0}", scriptFile));
                }
            }

            // Null means the script is missing or could not be loaded, and callers skip such
            // scripts.
            return grabber;
        }

        public static Dictionary<string, List<FetchedMovie>> FindMovie(string movieTitle)
        {
            Dictionary<string, List<FetchedMovie>> fetchedMovies = new Dictionary<string, List<FetchedMovie>>();

            ConfigurationWrapper config = new ConfigurationWrapper();

            foreach (ScriptFile scriptFile in config.ScriptSection.Scripts)
            {
                log.Info(string.Format("Search: \"{0}\", grabber: {1}", movieTitle, scriptFile.ToString()));

                // A script that cannot be loaded is skipped and adds no entry to the result.
                IIMDBScriptGrabber grabber = GetGrabber(scriptFile.FileName);

                if (grabber != null)
                {
                    try
                    {

                        // The encoding turns spaces into '+', so a cleaned "the matrix 1999 " is
                        // sent as "the+matrix+1999+". The same encoded string is stored in each
                        // FetchedMovie for later cover searches.
                        string searchString = HttpUtility.UrlEncode(GetSearchString(movieTitle));
                        log.Debug(string.Format("Search string: {0}", searchString));

                        ArrayList movies = new ArrayList();
                        // The loop below casts every entry to IMDB.IMDBUrl, so a script must add
                        // only those.
                        grabber.FindFilm(searchString, scriptFile.Limit, movies);
                        log.Info(string.Format("Search finished, found: {0} result(s)", movies.Count));

                        List<FetchedMovie> foundMovies = new List<FetchedMovie>();

                        foreach (IMDB.IMDBUrl movie in movies)
                        {
                            FetchedMovie fetchedMovie = new FetchedMovie(scriptFile.FileName, movie.Title, movie.URL, searchString);
                            foundMovies.Add(fetchedMovie);
                        }

                        // Results are keyed by the script's display text, so when two scripts have
                        // the same text, only the later one's hits are kept. A failure leaves that
                        // script without an entry while the other scripts still run.
                        fetchedMovies[scriptFile.ToString()] = foundMovies;
                    }
                    catch (System.Exception ex)
                    {
                        log.Error(string.Format("Error searching, message: {0}", ex.Message), ex);
                    }
                }
            }

            return fetchedMovies;
        }

        public static MovieInfo GetMovieInfo(FetchedMovie fetchedMovie)
        {
            log.Info(string.Format ("Retrieve details: \"{0}\"", fetchedMovie.Title));

            IIMDBScriptGrabber grabber = GetGrabber(fetchedMovie.Script);

            if (grabber != null)
            {
                try
                {
                    IMDBMovie movieInfo = new IMDBMovie();
                    IMDB.IMDBUrl movieDetailsUrl = new IMDB.IMDBUrl(fetchedMovie.URL, fetchedMovie.Title, fetchedMovie.Script);

                    // A false return ends in a null result, as does a missing grabber or an
                    // exception.
                    if (grabber.GetDetails(movieDetailsUrl, ref movieInfo))
                    {
                        MovieInfo movie = new MovieInfo();

                        movie.Name = movieInfo.Title;
                        movie.Year = movieInfo.Year.ToString();
                        movie.Tagline = movieInfo.TagLine;
                        movie.Director = movieInfo.Director;
                        movie.Writer = movieInfo.WritingCredits;
                        movie.IMDBNumber = movieInfo.IMDBNumber;
                        movie.IMDBRating = movieInfo.Rating.ToString();
                        movie.IMDBVotes = movieInfo.Votes;
                        movie.Runtime = movieInfo.RunTime;
                        movie.MPAARating = movieInfo.MPARating;
                        movie.Description = movieInfo.Plot;

                        if (!string.IsNullOrEmpty(movieInfo.Cast))
                        {
                            // Cast names are split on both newlines and commas and then trimmed,
                            // so two lines holding "A" and "B, C" give three actors.
                            char[] charList = { '\n', ',' };

                            foreach (string actorName in movieInfo.Cast.Split(charList))
                            {
                                Actor actor = new Actor();
                                actor.Name = actorName.Trim();
                                movie.AddActor(actor);
                            }
                        }

                        if (!string.IsNullOrEmpty (movieInfo.Genre))
                        {
                            // Genres are separated by slashes, so "Drama / Thriller" gives Drama
                            // and Thriller.
                            foreach (string genreName in movieInfo.Genre.Split('/'))
                            {
                                Genre genre = new Genre();
                                genre.Name = genreName.Trim();
                                movie.AddGenre(genre);
                            }
                        }

                        log.Info("Done!");

                        log.Info(string.Format("Download coverart: \"{0}\"...", movieInfo.Title));
                        // Whatever Utils.DownloadImage returns for the thumbnail URL becomes the
                        // picture file name.
                        movie.PictureFileName = Utils.DownloadImage(movieInfo.ThumbURL);
                        log.Info("Done!");

                        return movie;
                    }

                    log.Info("No details found");
                }
                catch (System.Exception ex)
                {
                    log.Error(string.Format("Error retrieving details, message: {0}", ex.Message), ex);
                }
            }

            return null;
        }

        public static List<ScriptFile> FindAllScripts()
        {
            List<ScriptFile> scriptList = new List<ScriptFile>();
            
            // CreateDirectory does nothing if the folder exists, so a first run gets an empty list
            // rather than an error.
            Directory.CreateDirectory(Application.StartupPath + "\\scripts");
            DirectoryInfo dirInfo = new DirectoryInfo(Application.StartupPath + "\\scripts");
            FileInfo[] scriptFiles = dirInfo.GetFiles("*.csscript", SearchOption.AllDirectories);

            foreach (FileInfo scriptFile in scriptFiles)
            {
                try
                {
                    // Each file is compiled only to ask its grabber for a name and a language. A
                    // file that fails is logged and left out of the list.
                    CSScriptLibrary.AsmHelper scriptFileAsm = new CSScriptLibrary.AsmHelper(CSScriptLibrary.CSScript.Load(scriptFile.FullName, null, false));
                    IIMDBScriptGrabber iIMDBMovies = (IIMDBScriptGrabber)scriptFileAsm.CreateObject("Grabber");

                    ScriptFile script = new ScriptFile();
                    script.Name = iIMDBMovies.GetName();
                    script.Language = iIMDBMovies.GetLanguage();
                    // Every script found starts with a limit of 10 results.
                    script.Limit = 10;
                    // FileName keeps the path below the scripts folder without the extension,
                    // because GetGrabber adds the folder and the extension back.
                    script.FileName = Path.ChangeExtension(scriptFile.FullName.Substring(dirInfo.FullName.Length + 1), null);

                    scriptList.Add(script);
                }
                catch (System.Exception ex)
                {
                    log.Error(string.Format("Error reading script file: {0}, message: {1}", scriptFile.FullName, ex.Message), ex);
                }
            }

            return scriptList;
        }

        public static List<MoviePicture> FindMovieCoverArts(FetchedMovie fetchedMovie)
        {
            // Pictures are added one source at a time, first IMP Awards, then Amazon, then
            // TheMovieDb, and each source numbers its titles from 1.
            List<MoviePicture> pictures = new List<MoviePicture>();

            // find covers @ imp awards
            log.Info(string.Format ("Searching coverarts for \"{0}\" on IMP Awards...", fetchedMovie.Title));

            // The search uses the result's own title, cleaned. The stored search string from
            // FindMovie is the fallback.
            string searchString = GetSearchString(fetchedMovie.Title);

            IMPAwardsSearch impAwardsSearch = new IMPAwardsSearch();
            // Reading MovieInfo fetches the details through GetMovieInfo if they are not loaded
            // yet.
            impAwardsSearch.SearchCovers(searchString, fetchedMovie.MovieInfo.IMDBNumber);

            // An empty first entry counts as no result, so the fallback search runs in that case
            // too.
            if (impAwardsSearch.Count == 0 || impAwardsSearch[0] == string.Empty)
            {
                impAwardsSearch.SearchCovers(fetchedMovie.SearchString, fetchedMovie.MovieInfo.IMDBNumber);
            }

            if (impAwardsSearch.Count > 0 && impAwardsSearch[0] != string.Empty)
            {
                log.Info(string.Format("Search finished, found {0} result(s)", impAwardsSearch.Count));

                for (int i = 0; i < impAwardsSearch.Count; i++)
                {
                    pictures.Add(new MoviePicture(string.Format("IMP Awards Picture {0}", i + 1), impAwardsSearch[i]));
                }
            }
            else
            {
                log.Info("Search finished, no results found");
            }

            // find addditional covers @ amazon
            log.Info(string.Format ("Searching additional coverarts for \"{0}\" on Amazon...", fetchedMovie.Title));

            AmazonImageSearch amazonImageSearch = new AmazonImageSearch();
            amazonImageSearch.Search(searchString);
            
            if (amazonImageSearch.Count == 0)
            {
                amazonImageSearch.Search(fetchedMovie.SearchString);
            }

            if (amazonImageSearch.Count > 0)
            {
                log.Info(string.Format("Search finished, found {0} result(s)", amazonImageSearch.Count));

                for (int i = 0; i < amazonImageSearch.Count; i++)
                {
                    pictures.Add(new MoviePicture(string.Format("Amazon Picture {0}", i + 1), amazonImageSearch[i]));
                }
            }
            else
            {
                log.Info("Search finished, no results found");
            }

            // find addditional covers @ thempdb
            log.Info(string.Format("Searching additional coverarts for \"{0}\" on TheMovieDb...", fetchedMovie.Title));

            TMDbImageGrabber tmdbImageGrabber = new TMDbImageGrabber();
            // TheMovieDb is searched by IMDb number only, so it has no fallback search.
            tmdbImageGrabber.Search(fetchedMovie.MovieInfo.IMDBNumber);

            if (tmdbImageGrabber.Count > 0)
            {
                log.Info(string.Format("Search finished, found {0} result(s)", tmdbImageGrabber.Count));

                for (int i = 0; i < tmdbImageGrabber.Count; i++)
                {
                    pictures.Add(new MoviePicture(string.Format("TheMovieDb Picture {0}", i + 1), tmdbImageGrabber[i]));
                }
            }
            else
            {
                log.Info("Search finished, no results found");
            }

            return pictures;
        }

        private static void RemoveAllAfter(ref string line, string word)
        {
            // Only a word that starts with the tag is cut, so "accident" keeps its "cd".
            int index = (" " + line).IndexOf(" " + word);

            // The index in the padded string equals the tag's start in the line. An index of 0, a
            // tag at the very start, keeps the whole line. Otherwise the cut keeps the space
            // before the tag, so "matrix dvdrip" becomes "matrix ".
            if (index > 0)
            {
                line = line.Substring(0, index);
            }
        }

        private static string GetSearchString(string movieTitle)
        {
            string result = movieTitle;

            // Lower-casing first lets the tag list below be written in lower case only.
            result = result.ToLower();
            result = result.Trim();

            // Short titles come back only lower-cased and trimmed, with brackets and punctuation
            // kept, so "Heat!" becomes "heat!".
            if (result.Length <= 7)
            {
                return result;
            }

            string sCleaned = "";

            int nCountAlfa = 0;
            // Bracket depth: text inside round or square brackets, nested or not, is dropped along
            // with the brackets, so "alien (1979) [dc]" becomes "alien".
            int nParentesis = 0;

            for (int i = 0; i < result.Length; i++)
            {
                char lookChar = result[i];

                if (lookChar == '[' || lookChar == '(')
                {
                    nParentesis += 1;
                    continue;
                }

                if (lookChar == ']' || lookChar == ')')
                {
                    nParentesis -= 1;
                    continue;
                }

                if (nParentesis > 0)
                {
                    continue;
                }

                // Other punctuation becomes a space. A space is kept only when the last kept
                // character is not a space, so runs collapse to one: "the.matrix..1999" becomes
                // "the matrix 1999".
                if (!(Char.IsLetterOrDigit(lookChar)))
                {
                    lookChar = ' ';
                }

                // The first kept character is taken as it is, even a space made from leading
                // punctuation; the Trim below removes it.
                if (sCleaned.Length == 0)
                {
                    sCleaned = sCleaned + lookChar;
                    nCountAlfa += 1;
                    continue;
                }

                if (Char.IsLetterOrDigit(lookChar) || (lookChar == ' ' && sCleaned[sCleaned.Length - 1] != ' '))
                {
                    sCleaned = sCleaned + lookChar;
                    nCountAlfa += 1;
                }
            }

            sCleaned = sCleaned.Trim();

            // "the matrix 1999 dvdrip xvid" is cut at xvid to "the matrix 1999 dvdrip ", then at
            // dvd to "the matrix 1999 ". The result is not trimmed again.
            RemoveAllAfter(ref sCleaned, "divx");
            RemoveAllAfter(ref sCleaned, "xvid");
            RemoveAllAfter(ref sCleaned, "dvd");
            RemoveAllAfter(ref sCleaned, " dvdrip");
            RemoveAllAfter(ref sCleaned, "svcd");
            RemoveAllAfter(ref sCleaned, "mvcd");
            RemoveAllAfter(ref sCleaned, "vcd");
            RemoveAllAfter(ref sCleaned, "cd");
            RemoveAllAfter(ref sCleaned, "ac3");
            RemoveAllAfter(ref sCleaned, "ogg");
            RemoveAllAfter(ref sCleaned, "ogm");
            RemoveAllAfter(ref sCleaned, "internal");
            RemoveAllAfter(ref sCleaned, "fragment");
            RemoveAllAfter(ref sCleaned, "proper");
            RemoveAllAfter(ref sCleaned, "limited");
            RemoveAllAfter(ref sCleaned, "rerip");

            RemoveAllAfter(ref sCleaned, "+divx");
            RemoveAllAfter(ref sCleaned, "+xvid");
            RemoveAllAfter(ref sCleaned, "+dvd");
            RemoveAllAfter(ref sCleaned, "+dvdrip");
            RemoveAllAfter(ref sCleaned, "+svcd");
            RemoveAllAfter(ref sCleaned, "+mvcd");
            RemoveAllAfter(ref sCleaned, "+vcd");
            RemoveAllAfter(ref sCleaned, "+cd");
            RemoveAllAfter(ref sCleaned, "+ac3");
            RemoveAllAfter(ref sCleaned, "+ogg");
            RemoveAllAfter(ref sCleaned, "+ogm");
            RemoveAllAfter(ref sCleaned, "+internal");
            RemoveAllAfter(ref sCleaned, "+fragment");
            RemoveAllAfter(ref sCleaned, "+proper");
            RemoveAllAfter(ref sCleaned, "+limited");
            RemoveAllAfter(ref sCleaned, "+rerip");

            return sCleaned;
        }
        #endregion
    }
}
