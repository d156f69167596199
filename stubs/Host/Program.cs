/*
 * Stand-in for the MediaPortal host program (not rebuilt): it creates the video database when it
 * is missing, as MediaPortal would, with the tables and columns that MovieService uses, then starts
 * MPMovieCatalogPlugin and keeps serving until the process is ended. With the argument "setup" it
 * opens the plug-in's setup dialog instead.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using MediaPortal.Configuration;
using MPMovieCatalog.Plugin;

namespace MediaPortal
{
  public static class Program
  {
    private const string CREATE_DATABASE_COMMAND =
      "create table movie(idMovie integer primary key, idPath integer, hasSubtitles integer, discId text);" +
      "create table movieinfo(idMovie integer primary key, idDirector integer, strPlotOutLine text, strPlot text, strTagLine text, strVotes text, fRating text, strCast text, strCredits text, iYear integer, strGenre text, strTitle text, IMDBID text, mpaa text, runtime integer, iswatched integer);" +
      "create table actors(idActor integer primary key, strActor text);" +
      "create table actorlinkmovie(idActor integer, idMovie integer);" +
      "create table genre(idGenre integer primary key, strGenre text);" +
      "create table genrelinkmovie(idGenre integer, idMovie integer);" +
      "create table path(idPath integer primary key, strPath text, cdlabel text);" +
      "create table files(idFile integer primary key, idPath integer, idMovie integer, strFilename text);" +
      "create table bookmark(idFile integer);" +
      "create table resume(idFile integer);" +
      "create table duration(idFile integer);" +
      "create table actorinfo(idActor integer);" +
      "create table actorinfomovies(idActor integer)";

    [STAThread]
    public static void Main(string[] args)
    {
      CreateDatabase(Config.GetFile(Config.Dir.Database, "VideoDatabaseV5.db3"));

      MPMovieCatalogPlugin plugin = new MPMovieCatalogPlugin();
      if (args.Length > 0 && args[0] == "setup")
      {
        plugin.ShowPlugin();
        return;
      }
      plugin.Start();
      Console.WriteLine("MPMovieCatalog plug-in started; end the process to stop it.");
      Thread.Sleep(Timeout.Infinite);
    }

    public static void CreateDatabase(string fileName)
    {
      if (File.Exists(fileName)) return;
      using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + fileName + ";"))
      {
        connection.Open();
        using (SQLiteCommand command = new SQLiteCommand(CREATE_DATABASE_COMMAND, connection))
        {
          command.ExecuteNonQuery();
        }
      }
    }
  }
}
