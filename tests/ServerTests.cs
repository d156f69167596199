/*
 * Tests the plug-in server through the remoting client held by the fixture. It covers the startup
 * log, a movie's insert, find, update and delete with actors, genres, a file and a picture, and
 * the available actor and genre lists. It also covers rollback of a failed update, reference-list
 * counts, renames and deletes, walking the configured shares, and the port saved by the setup
 * dialog. All classes share one database, so each test inserts movies with titles of its own and
 * looks them up by id or name rather than by counts of the whole catalog.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MediaPortal.Configuration;
using MediaPortal.Profile;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Plugin;
using Xunit;

namespace MPMovieCatalog.Tests
{
  [Collection("server")]
  public class ServerTests
  {
    private readonly ServerFixture m_fixture;

    public ServerTests(ServerFixture fixture)
    {
      m_fixture = fixture;
    }

    /// <summary>
    /// Fills every plain field so that a round trip through the server covers them all.
    /// </summary>
    private MovieInfo NewMovie(string title, string director)
    {
      MovieInfo movie = new MovieInfo();
      movie.Title = title;
      movie.Tagline = "tagline";
      movie.Description = "plot";
      movie.IMDBRating = "7.5";
      movie.IMDBNumber = "tt0000001";
      movie.IMDBVotes = "1000";
      movie.Year = "1995";
      movie.Runtime = 170;
      movie.MPAARating = "R";
      movie.Director = director;
      movie.Writer = "writer";
      movie.DiscId = "disc";
      return movie;
    }

    /// <summary>
    /// One helper for any NamedEntity subtype, such as Actor and Genre.
    /// </summary>
    private static T Named<T>(string name) where T : NamedEntity, new()
    {
      T entity = new T();
      entity.Name = name;
      return entity;
    }

    /// <summary>
    /// Returns null when no item has the name, which the tests use to prove removals.
    /// </summary>
    private static ReferenceItem FindItem(ArrayList items, string name)
    {
      foreach (ReferenceItem item in items) if (item.Name == name) return item;
      return null;
    }

    [Fact]
    public void PluginStartServesAndLogs()
    {
      Assert.True(m_fixture.Service.Check());
      string log = File.ReadAllText(Config.GetFile(Config.Dir.Database, "MPMovieCatalog.log"));
      Assert.Contains("server started on port " + ServerFixture.Port, log);
    }

    [Fact]
    public void MovieIsInsertedFoundUpdatedAndDeleted()
    {
      MovieInfo movie = NewMovie("Heat", "Michael Mann");
      movie.AddActor(Named<Actor>("Al Pacino"));
      movie.AddActor(Named<Actor>("Robert De Niro"));
      movie.AddGenre(Named<Genre>("Crime"));
      // Heat.mkv exists in the fixture share, so the server can report it as existing and attach
      // media info.
      movie.AddFile(new ShareFile("Heat.mkv", m_fixture.ShareDir, "unknown"));
      movie.Picture = ServerFixture.PictureBase64(Color.Red);

      long id = m_fixture.Service.InsertMovieInfo(movie);
      MovieInfo found = m_fixture.Service.FindMovieInfoById(id);

      Assert.Equal("Heat", found.Title);
      Assert.Equal("Michael Mann", found.Director);
      Assert.Equal(170, found.Runtime);
      Assert.Equal("Al Pacino; Robert De Niro", found.ActorsAsString);
      Assert.Equal("Crime", found.GenresAsString);
      ShareFile file = (ShareFile)found.Files[0];
      Assert.Equal("Heat.mkv", file.Name);
      Assert.True(file.Exist);
      Assert.Contains("<mediaInfo>", file.MediaInfo);
      Assert.NotNull(found.ToXML().SelectSingleNode("/movieInfo/mediaInfo/fileSize"));
      // Decodes the stored picture again and checks that a pixel is still red, so the picture
      // survived storage as an image.
      using (Image picture = Image.FromStream(new MemoryStream(System.Convert.FromBase64String(found.Picture))))
      {
        Color pixel = ((Bitmap)picture).GetPixel(5, 5);
        Assert.True(pixel.R > 200 && pixel.G < 50 && pixel.B < 50);
      }
      // The server keeps a thumbnail alongside the stored picture.
      Assert.NotNull(found.Thumb);
      Assert.Single(m_fixture.Service.FindMovieInfoByIds(new ArrayList(new long[] { id })));

      found.Title = "Heat (1995)";
      found.Actors.RemoveAt(0);
      found.Picture = null;
      // Removing the first actor and clearing Picture must be saved, leaving one actor and no
      // picture.
      m_fixture.Service.UpdateMovieInfo(found, true);
      MovieInfo updated = m_fixture.Service.FindMovieInfoById(id);
      Assert.Equal("Heat (1995)", updated.Title);
      Assert.Equal("Robert De Niro", updated.ActorsAsString);
      Assert.Null(updated.Picture);

      m_fixture.Service.DeleteMovieInfo(updated);
      Assert.Null(m_fixture.Service.FindMovieInfoById(id));
    }

    [Fact]
    public void AvailableListsLeaveOutTheMoviesOwn()
    {
      MovieInfo movie = NewMovie("Ronin", "John Frankenheimer");
      movie.AddActor(Named<Actor>("Jean Reno"));
      movie.AddGenre(Named<Genre>("Thriller"));
      long id = m_fixture.Service.InsertMovieInfo(movie);
      MovieInfo other = NewMovie("Leon", "Luc Besson");
      other.AddActor(Named<Actor>("Natalie Portman"));
      other.AddGenre(Named<Genre>("Drama"));
      m_fixture.Service.InsertMovieInfo(other);

      List<string> genres = new List<string>();
      foreach (Genre genre in m_fixture.Service.FindAvailableGenres(id)) genres.Add(genre.Name);
      List<string> actors = new List<string>();
      foreach (Actor actor in m_fixture.Service.FindAvailableActors(id)) actors.Add(actor.Name);

      // Each list leaves out the entries of the movie whose id is given, but keeps those of other
      // movies.
      Assert.DoesNotContain("Thriller", genres);
      Assert.Contains("Drama", genres);
      Assert.DoesNotContain("Jean Reno", actors);
      Assert.Contains("Natalie Portman", actors);
      // the director is not cast, so he can still be chosen as an actor
      Assert.Contains("John Frankenheimer", actors);
    }

    [Fact]
    public void FailedUpdateRollsBackAndThrows()
    {
      MovieInfo movie = NewMovie("Drive", "Nicolas Winding Refn");
      long id = m_fixture.Service.InsertMovieInfo(movie);
      movie.Id = id;
      movie.Title = "Drive (2011)";
      // A picture that is not valid base64 makes the update fail after the title change was made.
      movie.Picture = "not base64!";

      Assert.Throws<MPMovieCatalog.Exception.MPMovieCatalogException>(() => m_fixture.Service.UpdateMovieInfo(movie, true));
      // The title is still "Drive", so the title change was rolled back together with the failed
      // picture.
      Assert.Equal("Drive", m_fixture.Service.FindMovieInfoById(id).Title);
    }

    [Fact]
    public void ReferenceListsCountRenameAndDelete()
    {
      MovieInfo movie = NewMovie("Casino", "Martin Scorsese");
      movie.AddGenre(Named<Genre>("Gangster"));
      m_fixture.Service.InsertMovieInfo(movie);
      m_fixture.Service.InsertMovieInfo(NewMovie("Hugo", "Martin Scorsese"));

      // a director is looked up by name, and each movie he directs counts
      Assert.Equal(2, FindItem(m_fixture.Service.FindAllActors(), "Martin Scorsese").Used);
      ReferenceItem genre = FindItem(m_fixture.Service.FindAllGenres(), "Gangster");
      Assert.Equal(1, genre.Used);

      genre.Name = "Mob";
      // Renaming keeps the item's id, so its use count carries over to "Mob".
      m_fixture.Service.InsertOrUpdateGenre(genre);
      Assert.Null(FindItem(m_fixture.Service.FindAllGenres(), "Gangster"));
      Assert.Equal(1, FindItem(m_fixture.Service.FindAllGenres(), "Mob").Used);

      ReferenceItem unused = new ReferenceItem();
      unused.Name = "Unused";
      // The returned id is kept for the delete below; a new item is used by no movie, so its count
      // is 0.
      long unusedId = m_fixture.Service.InsertOrUpdateActor(unused);
      Assert.Equal(0, FindItem(m_fixture.Service.FindAllActors(), "Unused").Used);

      m_fixture.Service.DeleteGenres(new ArrayList(new long[] { genre.Id }));
      m_fixture.Service.DeleteActors(new ArrayList(new long[] { unusedId }));
      Assert.Null(FindItem(m_fixture.Service.FindAllGenres(), "Mob"));
      Assert.Null(FindItem(m_fixture.Service.FindAllActors(), "Unused"));
    }

    [Fact]
    public void SharesAndFilesWalkTheConfiguredShares()
    {
      ArrayList shares = m_fixture.Service.GetShares();
      // The single share and its name come from the MediaPortal.xml that the fixture wrote; its
      // one child is the Action folder.
      Share share = (Share)Assert.Single(shares);
      Assert.Equal("Movies", share.Name);
      Assert.Equal("Action", ((Share)Assert.Single(share.Children)).Name);

      ArrayList files = m_fixture.Service.GetFiles(Path.Combine(m_fixture.ShareDir, "Action"), ".avi,.mkv");
      // Only extensions in the list are returned, so notes.txt in the same folder is left out.
      Assert.Equal("Alien.avi", ((ShareFile)Assert.Single(files)).Name);
      Assert.Empty(m_fixture.Service.GetFiles(Path.GetTempPath(), ""));

      MovieInfo movie = NewMovie("Alien", "Ridley Scott");
      movie.AddFile((ShareFile)files[0]);
      m_fixture.Service.InsertMovieInfo(movie);
      List<string> newFiles = new List<string>();
      foreach (ShareFile file in m_fixture.Service.GetNewFiles()) newFiles.Add(file.Name);
      // New files leave out files already attached to a movie and files whose extension is not
      // listed.
      Assert.DoesNotContain("Alien.avi", newFiles);
      Assert.DoesNotContain("notes.txt", newFiles);
    }

    [Fact]
    public void SetupSavesTheTypedPort()
    {
      DialogDriver.Run(() => new MPMovieCatalogPlugin().ShowPlugin(), dialog =>
      {
        ((MPMovieCatalog.Plugin.Forms.SetupForm)dialog).Port = "9191";
        DialogDriver.Press(dialog, "OK");
      });

      using (Settings settings = new Settings(Config.GetFile(Config.Dir.Config, "MPMovieCatalog.xml")))
      {
        // The default of 0 makes the check fail if no port entry was written.
        Assert.Equal(9191, settings.GetValueAsInt("default", "port", 0));
      }
    }
  }
}
