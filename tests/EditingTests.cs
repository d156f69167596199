/*
 * Drives the main window and its editing dialogs on the shared STA thread against the server
 * fixture's service, then reads back through the service what was stored. DialogDriver answers
 * each form once, as it first shows. The answers branch on the form's type because one action can
 * open several forms in turn, such as the edit form and the file chooser it opens. Results are
 * collected inside each UI block and asserted after the forms are disposed. The last test uses
 * SortableBindingList directly, with no form.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Forms;
using MPMovieCatalog.Forms.Grid;
using Xunit;

namespace MPMovieCatalog.Tests
{
  [Collection("server")]
  public class EditingTests
  {
    private readonly ServerFixture m_fixture;

    public EditingTests(ServerFixture fixture)
    {
      m_fixture = fixture;
    }

    /// <summary>
    /// Passes null to FindMovieInfoByIds and scans the result for the first movie with exactly this
    /// title. It returns null when none matches, which the delete check relies on.
    /// </summary>
    private MovieInfo FindByTitle(string title)
    {
      foreach (MovieInfo movie in m_fixture.Service.FindMovieInfoByIds(null)) if (movie.Title == title) return movie;
      return null;
    }

    /// <summary>
    /// Rows are bound to DataRowViews whose Object column holds the MovieInfo. Clearing first
    /// leaves only the matching rows selected, and setting CurrentCell moves the grid's current row
    /// onto the match; with duplicate titles the last one ends up current.
    /// </summary>
    private static void SelectRow(DataGridView grid, string title)
    {
      grid.ClearSelection();
      foreach (DataGridViewRow row in grid.Rows)
      {
        if (((MovieInfo)((System.Data.DataRowView)row.DataBoundItem)["Object"]).Title == title)
        {
          grid.CurrentCell = row.Cells[0];
          row.Selected = true;
        }
      }
    }

    [Fact]
    public void MovieIsAddedEditedAndDeletedFromTheMainWindow()
    {
      string picture = Path.Combine(m_fixture.BaseDir, "poster.png");
      // Writes the fixture's picture to disk so the edit form can load it from a file path.
      File.WriteAllBytes(picture, System.Convert.FromBase64String(ServerFixture.PictureBase64(Color.Navy)));
      List<string> gridTitles = new List<string>();

      Sta.Run(() =>
      {
        using (ApplicationForm main = new ApplicationForm())
        {
          main.Show();
          DataGridView grid = Sta.Get<DataGridView>(main, "movieGrid");
          // Pressing Add... shows the FileChooseForm modally, so that call returns only after the
          // second branch has answered it. OK then closes the edit form.
          DialogDriver.Run(() => main.AddMovie(null, null), dialog =>
          {
            if (dialog is EditForm)
            {
              Sta.Get<TextBox>(dialog, "titleTextBox").Text = "Ronin 2";
              Sta.Get<TextBox>(dialog, "taglineTextBox").Text = "Trust no one";
              Sta.Get<TextBox>(dialog, "directorTextBox").Text = "John Frankenheimer";
              Sta.Get<NumericUpDown>(dialog, "yearUpDown").Value = 1998;
              Sta.Get<NumericUpDown>(dialog, "runtimeUpDown").Value = 122;
              Sta.Get<NumericUpDown>(dialog, "discIdUpDown").Value = 3;
              Sta.Get<CheckBox>(dialog, "watchedCheckBox").Checked = true;
              Sta.Get<TextBox>(dialog, "pictureFileTextBox").Text = picture;
              // The new genre only joins the offered list and must then be checked, because the
              // edit form reads only checked genres into the movie.
              Sta.Get<TextBox>(dialog, "newGenreTextBox").Text = "Heist";
              Sta.Get<Button>(dialog, "addGenreButton").PerformClick();
              CheckedListBox genres = Sta.Get<CheckedListBox>(dialog, "genresCheckedListBox");
              genres.SetItemChecked(genres.FindStringExact("Heist"), true);
              Sta.Get<TextBox>(dialog, "newActorTextBox").Text = "Jean Reno";
              Sta.Get<Button>(dialog, "addActorButton").PerformClick();
              // After the actor is added, mapActorButton is expected to put him into the cast, as
              // the stored ActorsAsString below shows.
              Sta.Get<Button>(dialog, "mapActorButton").PerformClick();
              DialogDriver.Press(dialog, "Add...");
              DialogDriver.Press(dialog, "OK");
            }
            else if (dialog is FileChooseForm)
            {
              TreeView folders = Sta.Get<TreeView>(dialog, "foldersTreeView");
              // Choosing the first folder and its first file gives the movie exactly one file,
              // which Assert.Single checks.
              folders.SelectedNode = folders.Nodes[0];
              ListBox files = Sta.Get<ListBox>(dialog, "filesListBox");
              files.SelectedIndex = 0;
              DialogDriver.Press(dialog, "OK");
            }
          });
          // Titles are read right after the dialog closes, so the grid must already show the new
          // movie without being reloaded.
          foreach (DataGridViewRow row in grid.Rows) gridTitles.Add((string)row.Cells[0].Value);

          // EditMovie works on the grid's current selection, so the new row is selected first.
          SelectRow(grid, "Ronin 2");
          DialogDriver.Run(() => main.EditMovie(null, System.EventArgs.Empty), dialog =>
          {
            // Only the edit form is answered here; anything else that shows is left to
            // DialogDriver's default handling.
            if (!(dialog is EditForm)) return;
            Sta.Get<TextBox>(dialog, "titleTextBox").Text = "Ronin II";
            DialogDriver.Press(dialog, "OK");
          });
          foreach (DataGridViewRow row in grid.Rows) gridTitles.Add((string)row.Cells[0].Value);
        }
      });

      Assert.Contains("Ronin 2", gridTitles);
      Assert.Contains("Ronin II", gridTitles);
      MovieInfo stored = FindByTitle("Ronin II");
      Assert.Equal("Trust no one", stored.Tagline);
      // Year and DiscId come back as strings and Runtime as a number.
      Assert.Equal("1998", stored.Year);
      Assert.Equal(122, stored.Runtime);
      Assert.Equal("3", stored.DiscId);
      Assert.True(stored.IsWatched);
      Assert.Equal("Heist", stored.GenresAsString);
      Assert.Equal("Jean Reno", stored.ActorsAsString);
      Assert.Single(stored.Files);
      Assert.NotNull(stored.Picture);

      // The delete runs in a fresh main window, which loads the renamed movie from the service.
      Sta.Run(() =>
      {
        using (ApplicationForm main = new ApplicationForm())
        {
          main.Show();
          SelectRow(Sta.Get<DataGridView>(main, "movieGrid"), "Ronin II");
          DialogDriver.Run(() => main.DeleteMovie(null, System.EventArgs.Empty), dialog =>
          {
            if (DialogDriver.IsMessageBox(dialog)) DialogDriver.Press(dialog, "Yes");
          });
        }
      });
      Assert.Null(FindByTitle("Ronin II"));
    }

    [Fact]
    public void EditFormDataReadsTheControls()
    {
      MovieInfo data = null;
      Sta.Run(() =>
      {
        using (EditForm edit = new EditForm())
        {
          Genre drama = new Genre();
          drama.Name = "Drama";
          drama.Id = 7;
          edit.AvailableGenres = new ArrayList(new object[] { drama });
          edit.AvailableActors = new ArrayList();
          edit.Data = new MovieInfo();
          // The rating box is filled after Data is set, so reading Data back parses the control
          // rather than the MovieInfo that was passed in.
          Sta.Get<TextBox>(edit, "imdbRatingTextBox").Text = "not a number";
          data = edit.Data;
        }
      });
      // an empty year shows the control's minimum and stays empty, an unparsable rating is stored as 0,
      // disc 0 as none, and unchecked genres are only offers
      Assert.Null(data.Year);
      Assert.Equal("0", data.IMDBRating);
      Assert.Equal("", data.DiscId);
      Assert.Empty(data.Genres);
    }

    [Fact]
    public void ListsShowCountsAndAddRenameAndDeleteItems()
    {
      // This movie gives the genre list one used item, and gives the second list its director,
      // Lister, with a use count of 1.
      MovieInfo movie = new MovieInfo();
      movie.Title = "Listed";
      movie.Director = "Lister";
      movie.IMDBRating = "1";
      Genre used = new Genre();
      used.Name = "Used genre";
      movie.AddGenre(used);
      m_fixture.Service.InsertMovieInfo(movie);
      List<string> seen = new List<string>();

      Sta.Run(() =>
      {
        using (ApplicationForm main = new ApplicationForm())
        {
          main.Show();
          // The menu handler is private, so it is called through reflection. It opens the
          // ReferenceForm, and the answer below opens nested ReferenceEditForms and message boxes
          // that the other branches handle.
          DialogDriver.Run(() => Sta.Call(main, "listsMenuItem_Click", null, System.EventArgs.Empty), dialog =>
          {
            if (dialog is ReferenceForm)
            {
              DataGridView grid = Sta.Get<DataGridView>(dialog, "referenceGridView");
              BindingSource items = Sta.Get<BindingSource>(dialog, "bindingSource");
              // Each item is recorded as Name:Used, so the genre in use shows up as "Used
              // genre:1".
              foreach (ReferenceItem item in items) seen.Add(item.Name + ":" + item.Used);
              // Two clicks add two items, each named by the ReferenceEditForm branch.
              Sta.Get<ToolStripButton>(dialog, "addButton").PerformClick();
              Sta.Get<ToolStripButton>(dialog, "addButton").PerformClick();
              foreach (ReferenceItem item in items) seen.Add("added " + item.Name);
              // rename the current item, the second added
              Sta.Call(dialog, "EditItem");
              // selectUnusedButton is expected to select items with no uses, the two new ones but
              // not "Used genre". deleteButton then removes them after a confirmation that the
              // message-box branch answers with Yes.
              Sta.Get<ToolStripButton>(dialog, "selectUnusedButton").PerformClick();
              foreach (DataGridViewRow row in grid.SelectedRows) seen.Add("unused " + ((ReferenceItem)row.DataBoundItem).Name);
              Sta.Get<ToolStripButton>(dialog, "deleteButton").PerformClick();
              foreach (ReferenceItem item in items) seen.Add("left " + item.Name);
              ToolStripComboBox lists = Sta.Get<ToolStripComboBox>(dialog, "referenceComboBox");
              // Index 1 switches to the second list, where the director is expected with one use.
              lists.SelectedIndex = 1;
              foreach (ReferenceItem item in items) seen.Add("actor " + item.Name + ":" + item.Used);
              // Enter on a list with no items edits nothing
              items.DataSource = new SortableBindingList<ReferenceItem>(new ArrayList());
              Sta.Call(dialog, "referenceGridView_KeyDown", grid, new KeyEventArgs(Keys.Return));
              // Closing the list form ends its modal loop, so the menu handler, and with it
              // DialogDriver.Run, can return.
              dialog.Close();
            }
            else if (dialog is ReferenceEditForm)
            {
              ReferenceEditForm edit = (ReferenceEditForm)dialog;
              // The name depends on call order. On the first add, seen has no "first" marker,
              // giving "First new". The second add gives "Second new". EditItem then opens the
              // form on "Second new", which becomes "Renamed".
              edit.ReferenceItemName = edit.ReferenceItemName == "Second new" ? "Renamed" : (seen.Contains("first") ? "Second new" : "First new");
              seen.Add("first");
              DialogDriver.Press(dialog, "OK");
            }
            else if (DialogDriver.IsMessageBox(dialog))
            {
              DialogDriver.Press(dialog, "Yes");
            }
          });
        }
      });

      Assert.Contains("Used genre:1", seen);
      Assert.Contains("added First new", seen);
      Assert.Contains("added Second new", seen);
      Assert.Contains("unused Renamed", seen);
      Assert.Contains("unused First new", seen);
      Assert.DoesNotContain("unused Used genre", seen);
      Assert.Contains("left Used genre", seen);
      Assert.DoesNotContain("left Renamed", seen);
      Assert.DoesNotContain("left First new", seen);
      Assert.Contains("actor Lister:1", seen);
    }

    [Fact]
    public void ListColumnSortPutsNullsFirstAndUnsortsToTheLoadedOrder()
    {
      ArrayList loaded = new ArrayList();
      foreach (string name in new string[] { "b", null, "a" })
      {
        ReferenceItem item = new ReferenceItem();
        item.Name = name;
        loaded.Add(item);
      }
      // The loaded order b, null, a is the order RemoveSort must restore.
      IBindingList list = new SortableBindingList<ReferenceItem>(loaded);
      int resets = 0;
      list.ListChanged += (sender, e) => { if (e.ListChangedType == ListChangedType.Reset) resets++; };
      System.Func<string[]> names = () => new List<ReferenceItem>((IEnumerable<ReferenceItem>)list).ConvertAll(item => item.Name).ToArray();

      // An ascending sort by Name puts null first. ApplySort and RemoveSort each raise one Reset
      // event, giving the count of 2.
      list.ApplySort(TypeDescriptor.GetProperties(typeof(ReferenceItem))["Name"], ListSortDirection.Ascending);
      Assert.Equal(new string[] { null, "a", "b" }, names());
      list.RemoveSort();
      Assert.Equal(new string[] { "b", null, "a" }, names());
      Assert.Equal(2, resets);
    }
  }
}
