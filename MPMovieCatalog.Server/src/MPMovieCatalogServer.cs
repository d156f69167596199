/*
 * Publishes MovieService over .NET Remoting by opening an HTTP server channel on the given port
 * and registering the service under the URI "MovieService", logging before and after.
 */
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Lifetime;
using MPMovieCatalog.Service;
using log4net;

namespace MPMovieCatalog.Server
{
  public class MPMovieCatalogServer
  {
    static readonly ILog log = LogManager.GetLogger(typeof(MPMovieCatalogServer));

    public static void Start(int port)
    {
      log.Info("Starting MPMovieCatalog server...");
      // Registering a second channel with the same name throws, so Start should run only once per
      // process; false leaves channel security off.
      ChannelServices.RegisterChannel(new HttpServerChannel("mpmcHttp", port), false);
      // Singleton mode makes one shared MovieService instance answer every client call.
      RemotingConfiguration.RegisterWellKnownServiceType(typeof(MovieService), "MovieService", WellKnownObjectMode.Singleton);
      log.Info(string.Format("MPMovieCatalog server started on port {0:d}", port));
    }
  }
}
