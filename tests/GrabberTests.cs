/*
 * Drives the grabbing side of the client through its real forms and helpers against the shared
 * server fixture. The tests cover choosing a grabber script in the Options dialog, filling the
 * edit form from a search match, fetching cover arts from the address in MPMC_COVERART_URL,
 * sending cookies back in WebSession, and cleaning search strings. ChooseLocalGrabber saves the
 * one-script configuration that the searches here and in ImportTests rely on, so it runs before
 * any search. Tests that change the saved configuration or the environment put them back in
 * finally blocks, because every class in the "server" collection shares one fixture.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MPMovieCatalog.Configuration;
using MPMovieCatalog.Configuration.Sections;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Forms;
using MPMovieCatalog.Service;
using MPMovieCatalog.Util;
using Xunit;

namespace MPMovieCatalog.Tests
{
  /// <summary>
  /// Joining the "server" collection hands the constructor the single ServerFixture instance, and
  /// xUnit runs the classes of one collection one after another rather than in parallel.
  /// </summary>
  [Collection("server")]
  public class GrabberTests
  {
    private readonly ServerFixture m_fixture;

    public GrabberTests(ServerFixture fixture)
    {
      m_fixture = fixture;
    }

    /// <summary>The test script, chosen in the Options as a user does.</summary>
    public static void ChooseLocalGrabber()
    {
      ConfigurationWrapper config = new ConfigurationWrapper();
      ScriptFile script = new ScriptFile();
      script.FileName = "LocalGrabber";
      script.Name = "Local movies";
      script.Language = "EN";
      script.Limit = 10;
      // Replacing the whole list leaves exactly one script, so search results carry a single key
      // built from FileName, Name and Language: "LocalGrabber", "Local movies" and "EN" give
      // "LocalGrabber (Local movies - EN)", the key the tests look up.
      config.ScriptSection.Scripts = new ArrayList(new object[] { script });
      // The forms and FetcherUtils see the script only once it is saved, as the fresh
      // ConfigurationWrapper read in the Options test shows.
      config.SaveConfiguration();
    }

    [Fact]
    public void OptionsSaveScriptsAndPortAndReconnect()
    {
      // Starting from no chosen scripts lets the dialog's available list be checked for a single
      // entry, the local script.
      ConfigurationWrapper reset = new ConfigurationWrapper();
      reset.ScriptSection.Scripts = new ArrayList();
      reset.SaveConfiguration();
      List<string> messages = new List<string>();
      // Starting at -1 makes the final comparison fail if the grid is never read, instead of
      // matching an empty catalog.
      int rows = -1;

      try
      {
        Sta.Run(() =>
        {
          using (ApplicationForm main = new ApplicationForm())
          {
            main.Show();
            // First pass: check that the dialog shows the fixture's host and port, add the local
            // script from the second tab, and set port 1 so that the reconnect after OK fails and
            // a message box appears.
            DialogDriver.Run(() => main.ChangeSettings(null, null), dialog =>
            {
              if (dialog is ConfigurationForm)
              {
                Assert.Equal("localhost", Sta.Get<TextBox>(dialog, "hostTextBox").Text);
                Assert.Equal(ServerFixture.Port, Sta.Get<NumericUpDown>(dialog, "portUpDown").Value);
                Sta.Get<TabControl>(dialog, "sectionsTabControl").SelectedIndex = 1;
                // Pumping messages lets the tab switch be handled before the script controls are
                // used.
                Application.DoEvents();
                ScriptSectionForm scripts = Sta.Get<ScriptSectionForm>(dialog, "scriptSectionForm");
                ComboBox available = Sta.Get<ComboBox>(scripts, "availScriptsComboBox");
                Assert.Equal("LocalGrabber (Local movies - EN)", Assert.Single(available.Items).ToString());
                available.SelectedIndex = 0;
                Sta.Get<Button>(scripts, "addScriptButton").PerformClick();
                Sta.Get<NumericUpDown>(dialog, "portUpDown").Value = 1;
                DialogDriver.Press(dialog, "OK");
              }
              else if (DialogDriver.IsMessageBox(dialog))
              {
                // The message box text is read from its non-public string fields; every string
                // field is collected, and the later Contains check only needs one of them to be
                // the connection message.
                foreach (System.Reflection.FieldInfo field in dialog.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                {
                  if (field.FieldType == typeof(string)) messages.Add((string)field.GetValue(dialog));
                }
              }
            });
            // the right port again: the client reconnects and lists the movies
            DialogDriver.Run(() => main.ChangeSettings(null, null), dialog =>
            {
              // Only the configuration dialog is handled on this pass; any other dialog is left
              // alone.
              if (!(dialog is ConfigurationForm)) return;
              Sta.Get<NumericUpDown>(dialog, "portUpDown").Value = ServerFixture.Port;
              DialogDriver.Press(dialog, "OK");
            });
            // The row count is read before the form is disposed and is compared outside with the
            // server's full movie list.
            rows = Sta.Get<DataGridView>(main, "movieGrid").Rows.Count;
          }
        });

        // a wrong port shows the connection message
        Assert.Contains(ResourceUtils.GetString("main", 7), messages);
        // A fresh wrapper reads what the OK press saved, so the added script is checked in the
        // stored configuration, not only in the dialog.
        ConfigurationWrapper config = new ConfigurationWrapper();
        Assert.Equal("LocalGrabber", ((ScriptFile)Assert.Single(config.ScriptSection.Scripts)).FileName);
        Assert.Equal(m_fixture.Service.FindMovieInfoByIds(null).Count, rows);
      }
      finally
      {
        // Runs even when the test fails with port 1 saved: the fixture port is written back and
        // the factory re-initialized, so later tests in the collection reach the fixture server.
        ConfigurationWrapper restore = new ConfigurationWrapper();
        restore.ConnectionSection.Port = ServerFixture.Port;
        restore.SaveConfiguration();
        MovieServiceFactory.Initialize("localhost", ServerFixture.Port);
      }
    }

    [Fact]
    public void SearchFillsTheEditFormFromTheChosenMatch()
    {
      // EditForm's search goes through the configured scripts, so the local grabber has to be
      // saved first.
      ChooseLocalGrabber();
      MovieInfo found = null;
      List<string> offered = new List<string>();

      DialogDriver.Run(() =>
      {
        using (EditForm edit = new EditForm())
        {
          edit.AvailableGenres = m_fixture.Service.FindAvailableGenres(0);
          edit.AvailableActors = m_fixture.Service.FindAvailableActors(0);
          // An actor the server did not list, with an Id of its own, stands for one the user
          // mapped before searching.
          Actor mapped = new Actor();
          mapped.Name = "Mapped Actor";
          mapped.Id = 9001;
          edit.AvailableActors.Add(mapped);
          edit.Data = new MovieInfo();
          // ShowDialog blocks until the handler presses Cancel; edit.Data is read only after that.
          edit.ShowDialog();
          found = edit.Data;
        }
      }, dialog =>
      {
        if (dialog is EditForm)
        {
          // The title carries a year and a release tag that the search has to look past.
          Sta.Get<TextBox>(dialog, "titleTextBox").Text = "Heat (1995) DVDRip";
          // an actor mapped before the search is offered again once, as the search replaces the cast
          ListBox available = Sta.Get<ListBox>(dialog, "availableActorsListBox");
          available.SelectedIndex = available.FindStringExact("Mapped Actor");
          Sta.Get<Button>(dialog, "mapActorButton").PerformClick();
          DialogDriver.Press(dialog, "Search");
          // The items are read after the search has returned, so they show the list as the
          // replaced cast left it; Assert.Single with a value checks that the name appears exactly
          // once.
          foreach (Actor actor in available.Items) offered.Add(actor.Name);
          // Cancel closes the form, yet the asserts below expect Data to hold the found movie, so
          // the search has already filled Data by this point.
          DialogDriver.Press(dialog, "Cancel");
        }
        else if (dialog is SearchMovieForm)
        {
          // The local script answers with two matches, Heathers second, and each row's second
          // column names the script that found it.
          ListView matches = Sta.Get<ListView>(dialog, "moviesListView");
          Assert.Equal(2, matches.Items.Count);
          Assert.Equal("Heathers (1989)", matches.Items[1].Text);
          Assert.Equal("LocalGrabber (Local movies - EN)", matches.Items[0].SubItems[1].Text);
          // The asserts on found show that this OK takes the Heat match, not Heathers.
          DialogDriver.Press(dialog, "OK");
        }
      });

      Assert.Single(offered, "Mapped Actor");
      Assert.Equal("Heat", found.Title);
      Assert.Equal("1995", found.Year);
      Assert.Equal("Michael Mann", found.Director);
      Assert.Equal("Al Pacino; Robert De Niro", found.ActorsAsString);
      Assert.Equal("Crime; Drama", found.GenresAsString);
      Assert.Equal("Two men on both sides of the law.", found.Description);
      Assert.Equal("tt0113277", found.IMDBNumber);
      // The chosen match's picture ends up in a local file with content.
      Assert.True(new FileInfo(found.PictureFileName).Length > 0);
    }

    [Fact]
    public void CoverArtsComeFromTheConfiguredAddressOnly()
    {
      ChooseLocalGrabber();
      // FindMovie groups its matches by script display name; the first match of the local script
      // is used.
      FetchedMovie movie = FetcherUtils.FindMovie("The Thing")["LocalGrabber (Local movies - EN)"][0];

      System.Environment.SetEnvironmentVariable("MPMC_COVERART_URL", null);
      // With the variable cleared, no cover art is fetched at all.
      Assert.Empty(FetcherUtils.FindMovieCoverArts(movie));

      System.Environment.SetEnvironmentVariable("MPMC_COVERART_URL", ServerFixture.PictureServer);
      try
      {
        List<MoviePicture> pictures = FetcherUtils.FindMovieCoverArts(movie);
        // The picture server answers each site search with two URLs, path + "1.png" and path +
        // "2.png", so six pictures mean three site searches; the first comes from the "impawards"
        // search and the last from "tmdb".
        Assert.Equal(6, pictures.Count);
        Assert.Equal("IMP Awards Picture 1", pictures[0].Title);
        Assert.Equal(ServerFixture.PictureServer + "impawards1.png", pictures[0].URL);
        Assert.Equal(ServerFixture.PictureServer + "tmdb2.png", pictures[5].URL);
      }
      finally
      {
        System.Environment.SetEnvironmentVariable("MPMC_COVERART_URL", null);
      }
    }

    [Fact]
    public void WebSessionSendsEveryCookieBackAndGivesUpOnEmptyAnswers()
    {
      WebSession session = new WebSession();
      string data = null;
      // The server answers "/cookies" with one Set-Cookie header "a=1,b=2"; the first request
      // receives it and the second sends the cookies back.
      Assert.True(session.Retrieve(ServerFixture.PictureServer + "cookies", out data));
      Assert.True(session.Retrieve(ServerFixture.PictureServer + "cookies", out data));
      // The echoed header shows the single header was kept as two cookies, sent back as "a=1;
      // b=2".
      Assert.Equal("cookies: a=1; b=2", data);

      bool retrieved = true;
      // "/empty" returns zero bytes; running Retrieve on a task with a 10-second wait makes a
      // Retrieve that never gives up fail the test instead of hanging it.
      Assert.True(System.Threading.Tasks.Task.Run(() => retrieved = session.Retrieve(ServerFixture.PictureServer + "empty", out data)).Wait(10000));
      Assert.False(retrieved);
    }

    [Theory]
    [InlineData("The.Matrix.1999.DVDRip.XviD-GRP", "the matrix 1999 ")]
    [InlineData("Heat (1995) [Director's Cut]", "heat")]
    [InlineData("Up (09) ", "up (09)")]
    [InlineData("Alien_CD1", "alien ")]
    public void SearchStringIsCleanedOfTagsAndBrackets(string title, string expected)
    {
      // GetSearchString is private static, so it is invoked by reflection. The cases show dots and
      // underscores turning into spaces, lower case, everything from a release tag or "CD1" on
      // dropped with the space before it kept, a bracketed part after "(1995)" cutting the rest,
      // and a two-digit "(09)" kept.
      Assert.Equal(expected, typeof(FetcherUtils).GetMethod("GetSearchString", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { title }));
    }
  }
}
