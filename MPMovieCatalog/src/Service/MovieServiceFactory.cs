/*
 * Holds one process-wide remoting proxy to the movie service over HTTP. Initialize must succeed
 * before getMovieService is called, which throws until then.
 */
using System;
using log4net;
using log4net.Config;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using MPMovieCatalog.Service;
using MPMovieCatalog.Exception;

namespace MPMovieCatalog.Service {
	class MovieServiceFactory {
		private static readonly ILog log = LogManager.GetLogger(typeof(MovieServiceFactory));
		
		static private IMovieService m_movieService = null;
		static private IChannel m_channel = null;
		static private bool m_initialized = false;

		public static IMovieService getMovieService() {
			if(!m_initialized) {
				throw new MPMovieCatalogException("MovieServiceFactory isnt initialized!");	
			}
			return m_movieService;
		}

		public static bool IsInitialized {
			get {
				return m_initialized;
			}
		}

		public static void Initialize(string host, decimal port) {
			try {
				// Cleared first so a failed re-initialization leaves the factory reported as
				// uninitialized.
				m_initialized = false;
				// The earlier channel is unregistered before a new one is registered, since a
				// channel with the same name cannot be registered twice.
				if(m_channel != null) {
					ChannelServices.UnregisterChannel(m_channel);
				}
				m_channel = new HttpClientChannel();
				ChannelServices.RegisterChannel(m_channel, false);

				m_movieService = (IMovieService) Activator.GetObject(
					typeof(IMovieService), 
					string.Format("http://{0}:{1}/MovieService", host, port));
				// GetObject only builds a proxy; Check makes the first remote call, so an
				// unreachable host fails here.
				m_movieService.Check();
				m_initialized = true;
			} catch(System.Exception e) {
				log.Error(string.Format("Error initializing MovieServiceFactory, message: {0}", e.Message), e);
				throw new MPMovieCatalogException("Error initializing MovieServiceFactory", e);
			}
		}
	}
}
