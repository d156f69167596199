/*
 * Searches for candidate details of a list of movies as a background job. DoWork keeps the
 * ProgressWorker it is given, then Fetch walks the list and replaces each movie's FetchedMovies
 * with every result list that FetcherUtils.FindMovie returns for its title. Before each movie the
 * worker is checked for a pending cancellation; if one is pending, the loop stops and IsCancelled
 * is set. Any exception is logged and rethrown as an MPMovieCatalogException with a localized
 * message.
 */
using System;
using System.Collections.Generic;
using log4net;
using MPMovieCatalog.Exception;

namespace MPMovieCatalog.Util.Grabber {
	public class Fetcher : IWorkable {
		private static readonly ILog log = LogManager.GetLogger(typeof(Fetcher));
		private ProgressWorker m_progressWorker;
		public Fetcher(List<IFetchable> moviesToFetch) {
			MoviesToFetch = moviesToFetch;
		}
		public List<IFetchable> MoviesToFetch { get; set; }
		public string Title { 
			get {
				return ResourceUtils.GetString("fetch", 3);
			}
		}
		public bool IsCancelled { get; set; }

		public string DoWork(ProgressWorker worker) {
			try {
				m_progressWorker = worker;
				Fetch();
				return ResourceUtils.GetString("fetch", 1);
			} catch(System.Exception e) {
				log.Error(string.Format("Error searching movies, message: {0}", e.Message), e);
				throw new MPMovieCatalogException(ResourceUtils.GetString("fetch", 2), e);
			}
		}

		protected void OnProgress(int step, int itemNumber, string itemName) {
			double progress = step;
			// Gives the percentage of movies done, floored: step 1 of 4 gives 25. An empty list
			// never gets here, because Fetch's loop does not run.
			progress = (progress/MoviesToFetch.Count)*100;
			string name = itemName != null && itemName.Length > 40 ? itemName.Substring(0, 36) + "..." : itemName;
			m_progressWorker.OnProgress((int)Math.Floor(progress), string.Format(ResourceUtils.GetString("fetch", 0), name, itemNumber.ToString(), MoviesToFetch.Count));
		}

		protected bool CancellationPending {
			get {
				return m_progressWorker.CancellationPending;
			}
		}

		protected void Fetch() {
			int iMovie = 0;
			int itemNumber = 1;
			foreach(IFetchable movie in MoviesToFetch) {
				if (CancellationPending) {
					IsCancelled = true;
					break;
				}
				// Progress is reported before the search with the movies done so far, and again
				// after it with this one included. So the 2nd of 4 shows 25% and then 50% under
				// the same item number.
				OnProgress(iMovie++, itemNumber, movie.Title);
				movie.FetchedMovies.Clear();
				foreach (KeyValuePair<string, List<FetchedMovie>> fetchedDataItem in FetcherUtils.FindMovie(movie.Title)) {
					movie.FetchedMovies.AddRange(fetchedDataItem.Value);
				}
				OnProgress(iMovie, itemNumber++, movie.Title);
			}
		}
	}
}
