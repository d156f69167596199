/*
 * Runs the import dialog end to end against the shared server. Three files are written into the
 * fixture's share; the dialog's search matches them through the local grabber, the preview loads
 * cover arts from the picture server, a second match is chosen in a grid cell, and the selected
 * rows are added to the catalog. All UI steps run inside one dialog callback and only record
 * values into locals, and the assertions run afterwards, ending with a look at the server's movie
 * list. MPMC_COVERART_URL is set for the run only and cleared in finally.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Forms;
using MPMovieCatalog.Util;
using Xunit;

namespace MPMovieCatalog.Tests
{
  [Collection("server")]
  public class ImportTests
  {
    private readonly ServerFixture m_fixture;

    public ImportTests(ServerFixture fixture)
    {
      m_fixture = fixture;
    }

    /// <summary>
    /// The bound rows are of a type not referenced here, so each Name property is read by
    /// reflection.
    /// </summary>
    private static List<string> Names(BindingSource files)
    {
      List<string> names = new List<string>();
      foreach (object file in files) names.Add((string)file.GetType().GetProperty("Name").GetValue(file, null));
      return names;
    }

    /// <summary>
    /// Polls until the tool strip is enabled again, at most 200 rounds of 50 ms, about 10 seconds,
    /// pumping messages between rounds so the dialog can finish its work; on timeout it returns
    /// quietly and the assertions that follow catch the failure.
    /// </summary>
    private static void WaitFor(ToolStrip toolStrip)
    {
      for (int i = 0; i < 200 && !toolStrip.Enabled; i++)
      {
        Application.DoEvents();
        System.Threading.Thread.Sleep(50);
      }
    }

    [Fact]
    public void NewFilesAreSearchedPreviewedAndAdded()
    {
      // The dialog's search uses the configured scripts, so the local grabber is saved first.
      GrabberTests.ChooseLocalGrabber();
      string folder = Path.Combine(m_fixture.ShareDir, "Import");
      Directory.CreateDirectory(folder);
      File.WriteAllText(Path.Combine(folder, "The Thing.avi"), "movie");
      File.WriteAllText(Path.Combine(folder, "Heat.avi"), "movie");
      // This name is expected to get no match, so it must stay in the list after adding.
      File.WriteAllText(Path.Combine(folder, "Unknown Film.mkv"), "movie");
      List<string> before = null, after = null;
      int coverArts = 0;
      object matched = null;
      string previewed = null;
      // Cover-art lookups go to the loopback picture server only while this variable is set.
      System.Environment.SetEnvironmentVariable("MPMC_COVERART_URL", ServerFixture.PictureServer);

      try
      {
        Sta.Run(() =>
        {
          using (ApplicationForm main = new ApplicationForm())
          {
            main.Show();
            DialogDriver.Run(() => Sta.Call(main, "ImportFiles", null, System.EventArgs.Empty), dialog =>
            {
              if (!(dialog is ImportFilesForm)) return;
              BindingSource files = Sta.Get<BindingSource>(dialog, "bindingSource");
              before = Names(files);
              Sta.Get<ToolStripButton>(dialog, "searchToolButton").PerformClick();

              // the preview of the first row's match, with its cover arts; choosing one downloads it
              DataGridView grid = Sta.Get<DataGridView>(dialog, "filesGridView");
              // Rows are located by their position in the bound name list, which is captured
              // before the search.
              grid.Rows[before.IndexOf("The Thing.avi")].Selected = true;
              matched = grid.Rows[before.IndexOf("The Thing.avi")].Cells["matchedMoviesColumn"].FormattedValue;
              ToolStrip toolStrip = Sta.Get<ToolStrip>(dialog, "toolStrip");
              // Checking the preview button starts loading the selected row's details, and WaitFor
              // lets that finish.
              Sta.Get<ToolStripButton>(dialog, "previewToolButton").Checked = true;
              WaitFor(toolStrip);
              ComboBox covers = Sta.Get<ComboBox>(dialog, "coverArtComboBox");
              coverArts = covers.Items.Count;
              covers.SelectedIndex = 1;
              // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so the
              // handler is called directly; index 1 is the first found cover, since 0 is the
              // default picture.
              Sta.Call(dialog, "CoverArtComboBoxSelectionChangeCommitted", covers, System.EventArgs.Empty);

              // Heat.avi's second match, Heathers, picked in its cell's drop-down
              grid.CurrentCell = grid.Rows[before.IndexOf("Heat.avi")].Cells["matchedMoviesColumn"];
              WaitFor(toolStrip);
              grid.BeginEdit(true);
              ComboBox matches = (ComboBox)grid.EditingControl;
              matches.SelectedIndex = 1;
              // As with the cover list, a pick made in code raises no commit event, so the editing
              // combo box's OnSelectionChangeCommitted is invoked to select Heathers.
              Sta.Call(matches, "OnSelectionChangeCommitted", System.EventArgs.Empty);
              // the preview follows the pick at once
              previewed = Sta.Get<ToolStripStatusLabel>(dialog, "statusLabel").Text;
              WaitFor(toolStrip);

              // an edit left open on a row without matches when adding refreshes the list
              grid.CurrentCell = grid.Rows[before.IndexOf("Unknown Film.mkv")].Cells["matchedMoviesColumn"];
              grid.BeginEdit(true);

              Sta.Get<ToolStripButton>(dialog, "addSelectedToolButton").PerformClick();
              // Both matched files are expected to leave the list after adding, while the
              // unmatched file stays.
              after = Names(files);
              // and one opened after that refresh, when the list is refreshed again
              grid.CurrentCell = grid.Rows[after.IndexOf("Unknown Film.mkv")].Cells["matchedMoviesColumn"];
              grid.BeginEdit(true);
              Sta.Get<ToolStripButton>(dialog, "refreshToolButton").PerformClick();
              dialog.Close();
            });
          }
        });
      }
      finally
      {
        System.Environment.SetEnvironmentVariable("MPMC_COVERART_URL", null);
      }

      Assert.Contains("The Thing.avi", before);
      Assert.Contains("Heat.avi", before);
      Assert.Equal("The Thing (1982)", matched);
      // the default picture and the six found ones
      Assert.Equal(7, coverArts);
      Assert.DoesNotContain("The Thing.avi", after);
      Assert.DoesNotContain("Heat.avi", after);
      Assert.Contains("Unknown Film.mkv", after);

      MovieInfo thing = null, heat = null;
      foreach (MovieInfo movie in m_fixture.Service.FindMovieInfoByIds(null))
      {
        if (movie.Title == "The Thing") thing = movie;
        // Heat.avi is found by its file name, because its title became Heathers through the pick.
        if (movie.FilesAsString == "Heat.avi") heat = movie;
      }
      Assert.Equal("Retrieving details of \"Heathers (1989)\"...", previewed);
      Assert.Equal("Heathers", heat.Title);
      Assert.Equal("John Carpenter", thing.Director);
      Assert.Equal("The Thing.avi", ((ShareFile)Assert.Single(thing.Files)).Name);
      // The chosen cover art was stored with the added movie.
      Assert.NotNull(thing.Picture);
    }
  }
}
