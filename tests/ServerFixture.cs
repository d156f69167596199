using System;
using System.Drawing;
using System.IO;
using MediaPortal.Configuration;
using MPMovieCatalog.Plugin;
using MPMovieCatalog.Service;
using Xunit;

namespace MPMovieCatalog.Tests
{
  /// <summary>
  /// One MediaPortal folder with a share of two movie files, the plug-in started in it as the host
  /// starts it, and a remoting client of its MovieService.
  /// </summary>
  public class ServerFixture
  {
    public const int Port = 18090;

    public string BaseDir { get; private set; }
    public string ShareDir { get; private set; }
    public IMovieService Service { get; private set; }

    public ServerFixture()
    {
      BaseDir = Path.Combine(Path.GetTempPath(), "mpmc-" + Guid.NewGuid().ToString("N"));
      ShareDir = Path.Combine(BaseDir, "movies");
      Directory.CreateDirectory(Path.Combine(ShareDir, "Action"));
      File.WriteAllText(Path.Combine(ShareDir, "Heat.mkv"), "movie");
      File.WriteAllText(Path.Combine(ShareDir, "Action", "Alien.avi"), "movie");
      File.WriteAllText(Path.Combine(ShareDir, "Action", "notes.txt"), "not a movie");
      Environment.SetEnvironmentVariable("MEDIAPORTAL_DIR", BaseDir);
      File.WriteAllText(Config.GetFile(Config.Dir.Config, "MediaPortal.xml"),
        "<profile><section name=\"movies\"><entry name=\"sharename0\">Movies</entry>" +
        "<entry name=\"sharepath0\">" + ShareDir + "</entry><entry name=\"extensions\">.avi,.mkv</entry></section></profile>");
      File.WriteAllText(Config.GetFile(Config.Dir.Config, "MPMovieCatalog.xml"),
        "<profile><section name=\"default\"><entry name=\"port\">" + Port + "</entry></section></profile>");

      LinkBesideStartupPath("language");
      LinkBesideStartupPath("templates");
      LinkBesideStartupPath("scripts");

      MediaPortal.Program.CreateDatabase(Config.GetFile(Config.Dir.Database, "VideoDatabaseV5.db3"));
      new MPMovieCatalogPlugin().Start();

      // the client's own configuration points at this server, as a user would set it in the Options
      MPMovieCatalog.Configuration.ConfigurationWrapper configuration = new MPMovieCatalog.Configuration.ConfigurationWrapper();
      configuration.ConnectionSection.Port = Port;
      configuration.SaveConfiguration();
      MovieServiceFactory.Initialize("localhost", Port);
      Service = MovieServiceFactory.getMovieService();

      StartPictureServer();
    }

    /// <summary>
    /// The client finds its folders under Application.StartupPath, which under the test runner is
    /// the test host's folder: link them there from the build output (an empty folder that the
    /// client made there is replaced, and a link from another checkout re-pointed).
    /// </summary>
    private static void LinkBesideStartupPath(string folder)
    {
      string link = Path.Combine(System.Windows.Forms.Application.StartupPath, folder);
      string target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
      if (Directory.Exists(link) && Directory.GetFileSystemEntries(link).Length == 0)
      {
        Directory.Delete(link);
      }
      if (Directory.Exists(target))
      {
        System.Diagnostics.ProcessStartInfo ln = new System.Diagnostics.ProcessStartInfo("ln", "-sfn \"" + target + "\" \"" + link + "\"");
        ln.UseShellExecute = false;
        System.Diagnostics.Process.Start(ln).WaitForExit();
      }
    }

    public const string PictureServer = "http://127.0.0.1:18091/";

    /// <summary>
    /// The pictures of the grabber script and the answers of the cover-art sites, on loopback:
    /// any .png path is a picture, and a site's search answers with picture URLs, a line each;
    /// "cookies" sets two cookies and answers with those sent, and "empty" answers nothing.
    /// </summary>
    private static void StartPictureServer()
    {
      System.Net.HttpListener listener = new System.Net.HttpListener();
      listener.Prefixes.Add(PictureServer);
      listener.Start();
      System.Threading.Thread thread = new System.Threading.Thread(() =>
      {
        while (listener.IsListening)
        {
          System.Net.HttpListenerContext context = listener.GetContext();
          string path = context.Request.Url.AbsolutePath;
          if (path == "/cookies") context.Response.Headers.Add("Set-Cookie", "a=1,b=2");
          byte[] answer = path == "/empty" ? new byte[0]
            : path == "/cookies" ? System.Text.Encoding.UTF8.GetBytes("cookies: " + context.Request.Headers["Cookie"])
            : path.EndsWith(".png")
            ? Convert.FromBase64String(PictureBase64(Color.Orange))
            : System.Text.Encoding.UTF8.GetBytes(PictureServer + path.Trim('/') + "1.png\n" + PictureServer + path.Trim('/') + "2.png\n");
          context.Response.OutputStream.Write(answer, 0, answer.Length);
          context.Response.Close();
        }
      });
      thread.IsBackground = true;
      thread.Start();
    }

    public static string PictureBase64(Color color)
    {
      using (Bitmap bitmap = new Bitmap(40, 60))
      using (MemoryStream stream = new MemoryStream())
      {
        using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
        bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
        return Convert.ToBase64String(stream.ToArray());
      }
    }
  }

  [CollectionDefinition("server")]
  public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
