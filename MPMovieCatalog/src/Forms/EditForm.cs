/*
 * Edits one movie record in a modal dialog. The Data setter copies a MovieInfo into the controls
 * and fills the genre and actor lists, and the Data getter builds a new MovieInfo from whatever
 * the controls hold when it is read. AvailableGenres and AvailableActors must be assigned before
 * Data is set, because the setter sorts and lists them. Button handlers add genres, actors and
 * files and move actors between the two actor lists. searchButton_Click replaces the form's
 * contents with a search result and gives matching actors and genres their catalog ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Forms
{
    public partial class EditForm : Form
    {

        /// <summary>
        /// Kept from the last Data set. The getter hands it back unchanged, and a value above zero
        /// switches the window title from the new-movie text to the edit text.
        /// </summary>
        private long movieId;
        /// <summary>
        /// Holds the name as it was loaded, not as edited, so the window title does not follow
        /// typing in the title box.
        /// </summary>
        private string movieTitle;

        public MovieInfo Data {
            get
            {
                // Each read builds a fresh MovieInfo. It includes only the checked genres, but
                // every actor in the movie list and every file in the files list.
                MovieInfo data = new MovieInfo ();
                data.Id = movieId;
                data.Name = titleTextBox.Text;
                data.Tagline = taglineTextBox.Text;
                data.Director = directorTextBox.Text;
                data.Writer = writerTextBox.Text;
                data.Runtime = (int) runtimeUpDown.Value;
                data.IMDBNumber = imdbNumberTextBox.Text;
                data.IMDBVotes = imdbVotesTextBox.Text;
                data.MPAARating = mpaaRatingComboBox.Text;
                data.IsWatched = watchedCheckBox.Checked;
                // Zero on the up-down means no disc and is stored as an empty string; 7 is stored
                // as "7".
                data.DiscId = discIdUpDown.Value > 0 ? discIdUpDown.Value.ToString () : "";
                // The minimum, 1900, is what an empty year shows, so it is read back as empty.
                if (yearUpDown.Value > yearUpDown.Minimum)
                {
                    data.Year = yearUpDown.Value.ToString ();

                }

                double ratingValue;
                if (!String.IsNullOrEmpty (imdbRatingTextBox.Text))
                {
                    // Dots become commas before the parse check, so "7.5" is stored as "7,5". Text
                    // that TryParse cannot read under the current culture is replaced by "0", and
                    // so is an empty box.
                    data.IMDBRating = imdbRatingTextBox.Text.Replace ('.', ',');
                    if (!Double.TryParse (data.IMDBRating, out ratingValue))
                    {
                        data.IMDBRating = "0";
                    }
                } else
                {
                    data.IMDBRating = "0";
                }

                data.Description = this.descriptionTextBox.Text;
                data.PictureFileName = this.pictureFileTextBox.Text;

                foreach (Genre genre in genresCheckedListBox.CheckedItems)
                {
                    data.AddGenre (genre);
                }

                foreach (Actor actor in movieActorsListBox.Items)
                {
                    data.AddActor (actor);
                }

                foreach (ShareFile file in filesListBox.Items)
                {
                    data.AddFile (file);
                }
                return data;
            }

            set
            {
                // A null value leaves every control as it is, and only the title is recomputed
                // from the stored id and name.
                if (value != null)
                {
                    movieId = value.Id;
                    movieTitle = value.Name;
                    titleTextBox.Text = value.Name;
                    taglineTextBox.Text = value.Tagline;
                    directorTextBox.Text = value.Director;
                    writerTextBox.Text = value.Writer;
                    imdbRatingTextBox.Text = value.IMDBRating;
                    imdbNumberTextBox.Text = value.IMDBNumber;
                    imdbVotesTextBox.Text = value.IMDBVotes;
                    // NumericUpDown throws for values outside its range, so Runtime must be 0 to
                    // 10000 and DiscId 0 to 99. A non-empty Year must parse to a value from 1900
                    // to 3000.
                    runtimeUpDown.Value = value.Runtime;
                    mpaaRatingComboBox.Text = value.MPAARating;
                    watchedCheckBox.Checked = value.IsWatched;
                    discIdUpDown.Value = String.IsNullOrEmpty(value.DiscId) ? 0 : Decimal.Parse(value.DiscId);
                    descriptionTextBox.Text = value.Description;
                    pictureFileTextBox.Text = value.PictureFileName;
                    // The preview loads from the same path that the text box shows.
                    pictureBox.ImageLocation = value.PictureFileName;

                    if (!String.IsNullOrEmpty (value.Year))
                    {
                        yearUpDown.Value = Decimal.Parse (value.Year);
                    } else
                    {
                        // An empty year shows 1900, which is the control's minimum, so reading
                        // Data afterwards leaves Year empty.
                        yearUpDown.Value = yearUpDown.Minimum;
                    }

                    // This sorts the caller's Genres list in place. Movie genres go in first and
                    // checked, then the available ones unchecked, each block in sorted order.
                    value.Genres.Sort();
                    foreach (Genre genre in value.Genres)
                    {
                        genresCheckedListBox.Items.Add (genre, true);
                    }

                    AvailableGenres.Sort ();
                    foreach (Genre genre in AvailableGenres)
                    {
                        genresCheckedListBox.Items.Add (genre);
                    }

                    // The setter only appends to the list boxes, which is why searchButton_Click
                    // empties them before it sets Data again.
                    foreach (Actor actor in value.Actors)
                    {
                        movieActorsListBox.Items.Add (actor);
                    }

                    foreach (Actor actor in AvailableActors)
                    {
                        availableActorsListBox.Items.Add (actor);
                    }

                    foreach (ShareFile file in value.Files)
                    {
                        filesListBox.Items.Add(file);
                    }
                }
                // With movieId above zero, the title is resource string 25 formatted with the
                // loaded name; otherwise it is string 24.
                this.Text = movieId > 0 ? String.Format (ResourceUtils.GetString ("edit", 25), movieTitle) : ResourceUtils.GetString ("edit", 24);
            }
        }

        /// <summary>
        /// Both lists must be non-null before Data is set. searchButton_Click clears and refills
        /// them, and the setter sorts AvailableGenres in place.
        /// </summary>
        public ArrayList AvailableGenres { get; set; }
        public ArrayList AvailableActors { get; set; }

        public EditForm ()
        {
            // The controls must exist before UpdateUI writes their captions.
            InitializeComponent ();
            UpdateUI ();
        }

        private void browsePictureFileButton_Click (object sender, EventArgs e)
        {
            // Pre-fills the dialog with the current path. On cancel, neither the text nor the
            // preview changes.
            openFileDialog.FileName = pictureFileTextBox.Text;
            if (openFileDialog.ShowDialog () == DialogResult.OK)
            {
                pictureBox.ImageLocation = openFileDialog.FileName;
                pictureFileTextBox.Text = openFileDialog.FileName;
            }
        }

        private void addGenreButton_Click (object sender, EventArgs e)
        {
            // Adds the typed genre unchecked. If a name matching exactly, ignoring case, is
            // already listed, it only selects that entry. In both cases the text box is cleared.
            if (newGenreTextBox.Text != null && !"".Equals (newGenreTextBox.Text))
            {
                String genreName = newGenreTextBox.Text;

                int index = genresCheckedListBox.FindStringExact (genreName);
                if (index < 0)
                {
                    // The list is rebuilt so checked genres stay on top and each block stays
                    // sorted by name. For example, checked Drama with unchecked Action and Comedy,
                    // plus a new Horror, becomes Drama (checked), Action, Comedy, Horror.
                    genresCheckedListBox.BeginUpdate ();
                    List<Genre> checkedItems = new List<Genre> ();
                    List<Genre> uncheckedItems = new List<Genre> ();

                    for (int i = 0; i < genresCheckedListBox.Items.Count; i++)
                    {
                        Genre genre = (Genre)genresCheckedListBox.Items[i];
                        if (genresCheckedListBox.GetItemChecked (i))
                        {
                            checkedItems.Add (genre);
                        } else
                        {
                            uncheckedItems.Add (genre);
                        }
                    }
                    checkedItems.Sort (NamedEntity.CompareByName);
                    Genre newGenre = new Genre ();
                    newGenre.Name = genreName;
                    uncheckedItems.Add (newGenre);
                    uncheckedItems.Sort (NamedEntity.CompareByName);

                    genresCheckedListBox.Items.Clear ();
                    foreach (Genre genre in checkedItems)
                    {
                        genresCheckedListBox.Items.Add (genre, true);
                    }

                    foreach (Genre genre in uncheckedItems)
                    {
                        genresCheckedListBox.Items.Add (genre);
                    }
                    // The index is looked up again because the rebuild moved the new genre.
                    index = genresCheckedListBox.FindStringExact (genreName);
                    genresCheckedListBox.EndUpdate ();
                }

                genresCheckedListBox.SelectedIndex = index;
                newGenreTextBox.Clear ();
            }
        }

        private void mapActorButton_Click (object sender, EventArgs e)
        {
            // Also runs on a double-click in the available list. It copies the selection to the
            // movie list first, then removes it from the available list.
            if (availableActorsListBox.SelectedItems == null)
            {
                return;
            }

            foreach (Actor actor in availableActorsListBox.SelectedItems)
            {
                movieActorsListBox.Items.Add (actor);
            }

            // The loop walks backwards because each Remove also drops the item from SelectedItems,
            // which shifts the indexes after it.
            for (int i = availableActorsListBox.SelectedItems.Count - 1; i >= 0; i--)
            {
                availableActorsListBox.Items.Remove (availableActorsListBox.SelectedItems[i]);
            }
        }

        private void unmapActorButton_Click (object sender, EventArgs e)
        {
            if (movieActorsListBox.SelectedItems == null)
            {
                return;
            }

            // The available list is Sorted, so returned actors land in name order.
            foreach (Actor actor in movieActorsListBox.SelectedItems)
            {
                availableActorsListBox.Items.Add (actor);
            }

            for (int i = movieActorsListBox.SelectedItems.Count - 1; i >= 0; i--)
            {
                movieActorsListBox.Items.Remove (movieActorsListBox.SelectedItems[i]);
            }
        }

        private void addActorButton_Click (object sender, EventArgs e)
        {
            if (newActorTextBox.Text != null && !"".Equals (newActorTextBox.Text))
            {
                String actorName = newActorTextBox.Text;

                // Only the available list is searched, and an exact name already there is selected
                // instead of added again. Items.Add returns the new item's position in the sorted
                // list, and that position is then selected.
                int index = availableActorsListBox.FindStringExact (actorName);
                if (index < 0)
                {
                    Actor newActor = new Actor ();
                    newActor.Name = actorName;
                    index = availableActorsListBox.Items.Add (newActor);
                }

                availableActorsListBox.SelectedIndex = index;
                newActorTextBox.Clear ();
            }
        }

        private void addFileButton_Click (object sender, EventArgs e)
        {
            // Files chosen in the dialog are appended in the dialog's order, with no check against
            // files already listed. The using block disposes the dialog after each use.
            using (FileChooseForm dialog = new FileChooseForm ())
            {
                if (dialog.ShowDialog (this) == DialogResult.OK)
                {
                    foreach (ShareFile file in dialog.Files)
                    {
                        filesListBox.Items.Add (file);
                    }
                }
            }
        }

        private void deleteFileButton_Click (object sender, EventArgs e)
        {
            // Only the single SelectedItem is removed.
            if (filesListBox.SelectedItem != null)
            {
                filesListBox.Items.Remove (filesListBox.SelectedItem);
            }
        }

        private void searchButton_Click (object sender, EventArgs e)
        {
            using (SearchMovieForm dialog = new SearchMovieForm())
            {
                // The current title seeds the search.
                dialog.SearchString = titleTextBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    MovieInfo movieInfo = dialog.MovieInfo;
                    // The search result takes over this record's id, so the getter still reports
                    // the same movie.
                    movieInfo.Id = movieId;
                    // The actors offered now are those of the list box, after any mapping.
                    AvailableActors.Clear();
                    AvailableActors.AddRange(availableActorsListBox.Items);
                    // Catalog actors from the movie list join the offered ones. Any search-result
                    // actor that matches one of them takes its id and leaves the offered list.
                    UpdateList (movieActorsListBox, movieInfo.Actors, AvailableActors);
                    // Emptied here because the Data setter below only appends.
                    availableActorsListBox.Items.Clear();
                    AvailableGenres.Clear();
                    // Every genre with an id above zero comes back from the checked list box
                    // itself, checked or not, so the old offered list is dropped first.
                    UpdateList (genresCheckedListBox, movieInfo.Genres, AvailableGenres);
                    Data = movieInfo;
                }
            }
        }

        /// <summary>
        /// Moves entries with ids above zero from the list box into availableList and empties the
        /// list box. Each entity in list that matches an entry there takes that entry's id, and the
        /// entry is removed so it is not offered twice. Entries with ids of zero or below are
        /// dropped. Example: list box holds A(3) and B(0), available holds C(5), and the search
        /// gives A and D. A takes id 3, D is unchanged, and available ends as C.
        /// </summary>
        private void UpdateList(ListBox listBox, ArrayList list, ArrayList availableList)
        {
            foreach (NamedEntity entity in listBox.Items)
            {
                if (entity.Id > 0)
                {
                    availableList.Add(entity);
                }
            }
            listBox.Items.Clear();
            // BinarySearch needs a list sorted by the same comparison, so this sort must come
            // before the loop.
            availableList.Sort();

            foreach (NamedEntity entity in list)
            {
                int index = availableList.BinarySearch(entity);
                if (index > -1)
                {
                    entity.Id = (availableList[index] as NamedEntity).Id;
                    availableList.RemoveAt(index);
                }
            }
        }

        private void UpdateUI ()
        {
            // Each caption is read by index from the edit string table; indexes 24 and 25 are the
            // two window titles.
            movieTabPage.Text = ResourceUtils.GetString ("edit", 0);
            titleLabel.Text = ResourceUtils.GetString ("edit", 1);
            searchButton.Text = ResourceUtils.GetString ("edit", 2);
            taglineLabel.Text = ResourceUtils.GetString ("edit", 3);
            directorLabel.Text = ResourceUtils.GetString ("edit", 4);
            writerLabel.Text = ResourceUtils.GetString ("edit", 5);
            yearLabel.Text = ResourceUtils.GetString ("edit", 6);
            runtimeLabel.Text = ResourceUtils.GetString ("edit", 7);
            imdbGroupBox.Text = ResourceUtils.GetString ("edit", 8);
            imdbRatingLabel.Text = ResourceUtils.GetString ("edit", 9);
            imdbNumberLabel.Text = ResourceUtils.GetString ("edit", 10);
            imdbVotesLabel.Text = ResourceUtils.GetString ("edit", 11);
            mpaaRatingLabel.Text = ResourceUtils.GetString ("edit", 12);
            genresGroupBox.Text = ResourceUtils.GetString ("edit", 13);
            actorsGroupBox.Text = ResourceUtils.GetString ("edit", 14);
            descriptionTabPage.Text = ResourceUtils.GetString ("edit", 15);
            pictureTabPage.Text = ResourceUtils.GetString ("edit", 16);
            pathLabel.Text = ResourceUtils.GetString ("edit", 17);
            browsePictureFileButton.Text = ResourceUtils.GetString ("edit", 18);
            filesTabPage.Text = ResourceUtils.GetString ("edit", 19);
            addFileButton.Text = ResourceUtils.GetString ("edit", 20);
            deleteFileButton.Text = ResourceUtils.GetString ("edit", 21);
            saveButton.Text = ResourceUtils.GetString ("edit", 22);
            cancelButton.Text = ResourceUtils.GetString ("edit", 23);
            this.watchedCheckBox.Text = ResourceUtils.GetString ("edit", 26);
            this.discIdLabel.Text = ResourceUtils.GetString ("edit", 27);

            // This runs from the constructor while movieId is still zero, so the new-movie title
            // shows until Data is set.
            this.Text = movieId > 0 ? String.Format (ResourceUtils.GetString ("edit", 25), movieTitle) : ResourceUtils.GetString ("edit", 24);
        }
    }
}
