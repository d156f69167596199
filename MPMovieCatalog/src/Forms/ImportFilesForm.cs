/*
 * Shows the share files that the movie service reports as new, lets the user tick which ones to
 * import, looks up candidate movies for the ticked files, and inserts the chosen movies into the
 * catalog. RefreshList gets the files, and the Files setter wraps each one in an ImportFile and
 * binds the list to the grid through bindingSource. SearchToolButtonClick runs a Fetcher, then
 * loads each row's FetchedMovies into its multi-column combo cell. AddSelectedToolButtonClick runs
 * an Adder and then reloads the list. While preview is on, DisplayDetails starts two background
 * workers that share m_counter and m_coverArts, and AfterRunWorkerCompleted re-enables the form
 * only after both have finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using log4net;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Exception;
using MPMovieCatalog.Forms.Grid;
using MPMovieCatalog.Service;
using MPMovieCatalog.Util;
using MPMovieCatalog.Util.Grabber;

namespace MPMovieCatalog.Forms
{
    public partial class ImportFilesForm : Form
    {
        /// <summary>
        /// One grid row: Import binds to the check column, Name to the file name column and
        /// SelectedMovie to the matched-movies column. Name, Path and Title return an empty string
        /// when File is null. Title is the file name without its extension, so "Alien.avi" gives
        /// "Alien".
        /// </summary>
        class ImportFile : IFetchable
        {
            /// <summary>
            /// Starts as an empty list, so a row that has never been searched binds its combo cell
            /// to an empty list rather than to null.
            /// </summary>
            private List<FetchedMovie> m_fetchedMovies = new List<FetchedMovie>();

            public ImportFile(ShareFile file)
            {
                // New rows start ticked, which is why the Files setter sets the selected count
                // equal to the total count.
                Import = true;
                File = file;
            }

            #region Public Properties

            public bool Import { get; set; }

            public string Name
            {
                get { return File == null ? string.Empty : File.Name; }
            }

            public string Path
            {
                get { return File == null ? string.Empty : File.Path; }
            }

            public ShareFile File { get; set; }

            public string Title
            {
                get { return File == null ? string.Empty : System.IO.Path.GetFileNameWithoutExtension(File.Name); }
            }

            public FetchedMovie SelectedMovie { get; set; }

            public MoviePicture SelectedCoverArt { get; set; }

            /// <summary>
            /// The setter replaces the list. AddFetchedMovie and AddFetchedMovies append to
            /// whichever list was last assigned and never remove earlier entries.
            /// </summary>
            public List<FetchedMovie> FetchedMovies
            {
                get { return m_fetchedMovies; }
                set { m_fetchedMovies = value; }
            }

            #endregion

            #region Public Methods

            public void AddFetchedMovie(FetchedMovie fetchedMovie)
            {
                m_fetchedMovies.Add(fetchedMovie);
            }

            public void AddFetchedMovies(List<FetchedMovie> fetchedMovies)
            {
                m_fetchedMovies.AddRange(fetchedMovies);
            }

            #endregion
        }

        /// <summary>
        /// Work item run by a ProgressWorker that inserts every ImportFile with a SelectedMovie
        /// through the movie service and returns a summary message.
        /// </summary>
        class Adder : IWorkable
        {
            private static readonly ILog log = LogManager.GetLogger(typeof (Adder));
            #region Constructors

            public Adder(List<ImportFile> moviesToAdd)
            {
                MoviesToAdd = moviesToAdd;
            }

            #endregion

            #region Public Properties

            public List<ImportFile> MoviesToAdd { get; set; }

            public string Title
            {
                get { return ResourceUtils.GetString("filesImport", 15); }
            }

            public bool IsCancelled { get; set; }

            #endregion

            #region Public Methods

            /// <summary>
            /// Cancellation is checked before each file. It ends the loop and sets IsCancelled, but
            /// the summary with the count added so far is still returned. Any exception is logged
            /// and rethrown wrapped in MPMovieCatalogException, and movies inserted before the
            /// failure stay in the catalog.
            /// </summary>
            public string DoWork(ProgressWorker worker)
            {
                try
                {
                    worker.OnProgress(0, ResourceUtils.GetString("filesImport", 20));

                    int added = 0;

                    if (MoviesToAdd != null && MoviesToAdd.Count > 0)
                    {
                        IMovieService movieService = MovieServiceFactory.getMovieService();

                        
                        // currItem counts progress steps, two for each movie that is added.
                        // itemNumber is the 1-based position in the whole list, including files
                        // without a SelectedMovie, and is shown as "n of Count".
                        int currItem = 0;
                        int itemNumber = 1;
                        foreach (ImportFile addMovie in MoviesToAdd)
                        {

                            if (worker.CancellationPending)
                            {
                                IsCancelled = true;
                                break;
                            }

                            if (addMovie.SelectedMovie != null)
                            {
                                worker.OnProgress(GetPercent(currItem++), String.Format(ResourceUtils.GetString("filesImport", 16), addMovie.SelectedMovie.Title, itemNumber, MoviesToAdd.Count));
                                MovieInfo addMovieInfo = addMovie.SelectedMovie.MovieInfo;

                                // The picture is stored inline as Base64 of the file at
                                // PictureFileName, or as null when no file exists there.
                                addMovieInfo.Picture = File.Exists(addMovieInfo.PictureFileName)
                                                           ? Convert.ToBase64String(File.ReadAllBytes(addMovieInfo.PictureFileName))
                                                           : null;

                                // Links the share file to the movie record before the record is
                                // inserted.
                                addMovieInfo.AddFile(addMovie.File);

                                worker.OnProgress(GetPercent(currItem++), String.Format(ResourceUtils.GetString("filesImport", 17), addMovie.SelectedMovie.Title, itemNumber, MoviesToAdd.Count));
                                movieService.InsertMovieInfo(addMovieInfo);

                                added++;

                                // After the second increment, the last of N movies reaches step
                                // 2N, or 100 percent, provided every file has a SelectedMovie.
                                worker.OnProgress(GetPercent(currItem), String.Format(ResourceUtils.GetString("filesImport", 17), addMovie.SelectedMovie.Title, itemNumber, MoviesToAdd.Count));
                            }
                            itemNumber++;
                        }
                    }

                    return string.Format(ResourceUtils.GetString("filesImport", 18), added);

                }
                catch (System.Exception e)
                {
                    log.Error(String.Format("Error adding movie, message: {0}", e.Message), e);
                    throw new MPMovieCatalogException(ResourceUtils.GetString("filesImport", 19), e);
                }
            }

            

            /// <summary>
            /// Converts a step count to a percentage of the 2 * Count total steps, rounded down.
            /// With 3 movies, step 1 gives 1/6 * 100 = 16.67, so 16, and step 3 gives 50. It is
            /// only called when Count &gt; 0, so the division is never by zero.
            /// </summary>
            private int GetPercent(int itemNumber)
            {
                double percent = itemNumber;
                //each movie add two steps
                percent /= (MoviesToAdd.Count*2);
                percent *= 100;
                return (int)System.Math.Floor(percent);
            }
            #endregion
        }

        #region Constructors

        /// <summary>
        /// Swaps the designer's plain combo column for a DataGridViewMultiColumnComboColumn with
        /// the same name at index 2. Later lookups by "matchedMoviesColumn" therefore get
        /// multi-column combo cells. The preview panel stays collapsed until the preview button is
        /// checked.
        /// </summary>
        public ImportFilesForm()
        {
            InitializeComponent();
            splitContainer.Panel2Collapsed = true;

            m_matchedMoviesColumn = new DataGridViewMultiColumnComboColumn();
            m_matchedMoviesColumn.CellTemplate = new DataGridViewMultiColumnComboCell();
            m_matchedMoviesColumn.DataPropertyName = "SelectedMovie";
            m_matchedMoviesColumn.HeaderText = ResourceUtils.GetString("filesImport", 9);
            m_matchedMoviesColumn.Name = "matchedMoviesColumn";
            m_matchedMoviesColumn.Width = 200;
            m_matchedMoviesColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            m_matchedMoviesColumn.Columns.Add(new DataGridViewMultiColumnComboColumn.Column("Title", 1, 400));
            m_matchedMoviesColumn.Columns.Add(new DataGridViewMultiColumnComboColumn.Column("Script", 1, 200));
            m_matchedMoviesColumn.DisplayMember = "Title";
            m_matchedMoviesColumn.ValueMember = "Self";
            m_matchedMoviesColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;

            // The old column must be removed before the replacement is inserted, because both
            // carry the name "matchedMoviesColumn".
            filesGridView.Columns.Remove("matchedMoviesColumn");
            filesGridView.Columns.Insert(2, m_matchedMoviesColumn);

            // Clears the designer's placeholder "Status" text and hides the marquee bar.
            SetStatus(string.Empty, false);
            UpdateUI();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each element must be a ShareFile, because the foreach casts every item to ShareFile.
        /// Rebinding drops all earlier candidate lists and selections, since every file gets a
        /// fresh ImportFile.
        /// </summary>
        public ArrayList Files
        {
            set
            {
                ArrayList importFiles = new ArrayList();
                foreach (ShareFile file in value)
                {
                    importFiles.Add(new ImportFile(file));
                }

                // Mono's grid reports the old selected rows, already unbound, while it clears them.
                filesGridView.ClearSelection();
                IBindingList bindingList = new SortableBindingList<ImportFile>(importFiles);
                // Mono's grid moves to its old current row in the new list, which may be shorter, and ends an open edit on the emptied list.
                filesGridView.EndEdit();
                bindingSource.DataSource = null;
                bindingSource.DataSource = bindingList;
                statusTotalCountLabel.Text = string.Format(ResourceUtils.GetString("filesImport", 10), importFiles.Count);
                // Every new ImportFile starts with Import set to true, so the selected count
                // equals the total count.
                statusSelectedCountLabel.Text = string.Format(ResourceUtils.GetString("filesImport", 11), importFiles.Count);
            }
        }

        #endregion

        #region Private Methods

        #region Event Handlers

        /// <summary>
        /// Only ticked files are searched, but afterwards every row's combo cell is rebound to its
        /// FetchedMovies. When a row has candidates, the first one is preselected, which writes
        /// SelectedMovie through the column's DataPropertyName. Rows without candidates keep their
        /// previous value.
        /// </summary>
        private void SearchToolButtonClick(object sender, EventArgs e)
        {
            var fileList = new List<IFetchable>();

            foreach (ImportFile fileToAdd in bindingSource)
                if (fileToAdd.Import)
                    fileList.Add(fileToAdd);

            IWorkable fetcher = new Fetcher(fileList);
            using (var worker = new ProgressWorker(fetcher))
            {
                worker.Start();
            }

            foreach (DataGridViewRow row in filesGridView.Rows)
            {
                List<FetchedMovie> fetchedMovies = ((ImportFile) row.DataBoundItem).FetchedMovies;
                var cell = (DataGridViewMultiColumnComboCell) row.Cells["matchedMoviesColumn"];
                cell.DataSource = fetchedMovies;
                if (fetchedMovies != null && fetchedMovies.Count > 0)
                {
                    cell.Value = fetchedMovies[0];
                }
            }

            DisplayDetails();
        }

        /// <summary>
        /// Only ticked rows with a chosen movie are passed to Adder. The RefreshList call
        /// afterwards asks the service for new files again and rebuilds every row.
        /// </summary>
        private void AddSelectedToolButtonClick(object sender, EventArgs e)
        {
            var addList = new List<ImportFile>();

            foreach (ImportFile addMovie in bindingSource)
                if (addMovie.Import && addMovie.SelectedMovie != null)
                    addList.Add(addMovie);

            IWorkable adder = new Adder(addList);
            using (var worker = new ProgressWorker(adder))
            {
                worker.Start();
            }

            RefreshList();
        }

        /// <summary>
        /// Both menu items share this handler, and the sender's Name decides the value: Check All
        /// sets true and Uncheck All sets false. The selected count is then recomputed over all
        /// rows.
        /// </summary>
        private void CheckToolMenuItemClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in filesGridView.Rows)
            {
                var cell = (DataGridViewCheckBoxCell) row.Cells["selectColumn"];
                cell.Value = ((ToolStripMenuItem) sender).Name.Equals(checkAllToolMenuItem.Name);
            }

            UpdateSelectedCount();
        }

        private void PreviewToolButtonCheckStateChanged(object sender, EventArgs e)
        {
            splitContainer.Panel2Collapsed = !previewToolButton.Checked;
            DisplayDetails();
        }

        /// <summary>
        /// For the new rows from e.RowIndex to e.RowIndex + RowCount - 1, binds each combo cell to
        /// its ImportFile's list. For freshly wrapped files that list is empty, so candidates from
        /// an earlier binding do not show.
        /// </summary>
        private void FilesGridViewRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            //Clears the MultiColumCombo
            for (int i = 0; i < e.RowCount; i++)
            {
                DataGridViewRow newRow = filesGridView.Rows[e.RowIndex + i];
                List<FetchedMovie> fetchedMovies = ((ImportFile) newRow.DataBoundItem).FetchedMovies;
                var cell = (DataGridViewMultiColumnComboCell) newRow.Cells["matchedMoviesColumn"];
                cell.DataSource = fetchedMovies;
            }
        }

        private void FilesGridViewSelectionChanged(object sender, EventArgs e)
        {
            DisplayDetails();
        }

        /// <summary>
        /// Picking another candidate refreshes the preview, and toggling a checkbox recomputes the
        /// selected count.
        /// </summary>
        private void FilesGridViewCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == m_matchedMoviesColumn.Index)
            {
                DisplayDetails();
            }
            else if (e.ColumnIndex == selectColumn.Index)
            {
                UpdateSelectedCount();
            }
        }

        /// <summary>
        /// Committing as soon as the cell is dirty sends checkbox and combo edits to
        /// CellValueChanged and to the bound ImportFile right away, instead of waiting until the
        /// cell loses focus.
        /// </summary>
        private void FilesGridViewCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (filesGridView.IsCurrentCellDirty)
            {
                filesGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Always clears the preview first. Only when preview is on and the selected row has a
        /// SelectedMovie does it disable the grid and toolbar and start the movie-info and
        /// cover-art workers. m_counter = 2 so that the UI comes back only after both have
        /// completed. A worker that is still busy is not restarted, and its pending completion then
        /// counts toward the new counter.
        /// </summary>
        private void DisplayDetails()
        {
            m_coverArts.Clear();
            coverArtComboBox.DataSource = null;
            coverArtComboBox.Enabled = false;
            webBrowser.DocumentText = string.Empty;

            if (previewToolButton.Checked && (filesGridView.SelectedRows != null && filesGridView.SelectedRows.Count > 0))
            {
                // With FullRowSelect, SelectedRows[0] is a whole row. When several rows are
                // selected, only that first one is previewed.
                var row = filesGridView.SelectedRows[0];
                FetchedMovie fetchedMovie = ((ImportFile) row.DataBoundItem).SelectedMovie;

                if (fetchedMovie != null)
                {
                    m_counter = 2;
                    Cursor = Cursors.WaitCursor;
                    splitContainer.Enabled = false;
                    toolStrip.Enabled = false;
                    SetStatus(string.Format(ResourceUtils.GetString("filesImport", 12), fetchedMovie.Title), true);

                    if (!movieInfoBackgroundWorker.IsBusy)
                    {
                        movieInfoBackgroundWorker.RunWorkerAsync(fetchedMovie);
                    }

                    if (!coverArtsBackgroundWorker.IsBusy)
                    {
                        coverArtsBackgroundWorker.RunWorkerAsync(fetchedMovie);
                    }
                }
            }
        }

        /// <summary>
        /// Runs off the UI thread. A null argument or a failure while reading CoverArts reaches the
        /// completion handler as e.Error.
        /// </summary>
        private void CoverArtsBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            e.Result = (e.Argument as FetchedMovie).CoverArts;
        }

        /// <summary>
        /// Runs on the UI thread. An error is shown in a message box, but AfterRunWorkerCompleted
        /// is still called, so the counter can reach zero and the form is re-enabled.
        /// </summary>
        private void CoverArtsBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else
            {
                var coverArts = e.Result as List<MoviePicture>;

                if (coverArts != null && coverArts.Count > 0)
                {
                    m_coverArts.AddRange(coverArts);
                }
            }

            AfterRunWorkerCompleted();
        }

        private void MovieInfoBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            e.Result = (e.Argument as FetchedMovie).MovieInfo;
        }

        /// <summary>
        /// Renders the movie through the template into the browser. A local picture is inserted at
        /// index 0 as the "default" entry, so it comes before the fetched cover arts whichever
        /// worker finishes first.
        /// </summary>
        private void MovieInfoBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else
            {
                var movieInfo = e.Result as MovieInfo;
                if (movieInfo != null)
                {
                    webBrowser.DocumentText = TemplateUtils.TransformMovie(movieInfo, null);
                    if (!string.IsNullOrEmpty(movieInfo.PictureFileName))
                    {
                        m_coverArts.Insert(0, new MoviePicture("default", string.Empty, movieInfo.PictureFileName));
                    }
                }
            }

            AfterRunWorkerCompleted();
        }

        /// <summary>
        /// Each completion decrements the shared counter. For example, if the movie info finishes
        /// first the counter goes 2 to 1 and nothing changes, and when the cover arts finish it
        /// goes 1 to 0 and the UI is restored. SelectedIndex -1 leaves nothing chosen, so the
        /// user's first pick raises SelectionChangeCommitted.
        /// </summary>
        private void AfterRunWorkerCompleted()
        {
            m_counter--;
            if (m_counter == 0)
            {
                if (m_coverArts.Count > 0)
                {
                    coverArtComboBox.Enabled = true;
                    coverArtComboBox.DataSource = m_coverArts;
                    coverArtComboBox.SelectedIndex = -1;
                }

                splitContainer.Enabled = true;
                toolStrip.Enabled = true;
                SetStatus(string.Empty, false);
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// If the chosen picture has no local file, it calls Utils.DownloadImage on the UI thread
        /// and stores the returned name on the MoviePicture, so picking it again skips that call.
        /// The file name is then written to the selected movie's PictureFileName, which Adder later
        /// reads as Base64, and the preview is re-rendered.
        /// </summary>
        private void CoverArtComboBoxSelectionChangeCommitted(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            if (filesGridView.SelectedRows != null && filesGridView.SelectedRows.Count > 0)
            {
                var picture = coverArtComboBox.SelectedItem as MoviePicture;
                if (string.IsNullOrEmpty(picture.FileName))
                {
                    SetStatus(string.Format(ResourceUtils.GetString("filesImport", 13), picture.URL), true);
                    picture.FileName = Utils.DownloadImage(picture.URL);
                    SetStatus(string.Empty, false);
                }

                var row = filesGridView.SelectedRows[0];
                FetchedMovie fetchedMovie = ((ImportFile) row.DataBoundItem).SelectedMovie;

                fetchedMovie.MovieInfo.PictureFileName = picture.FileName;
                webBrowser.DocumentText = TemplateUtils.TransformMovie(fetchedMovie.MovieInfo, null);
            }
            Cursor = Cursors.Arrow;
        }

        private void refreshToolButton_Click(object sender, EventArgs e)
        {
            RefreshList();
        }

        #endregion

        /// <summary>
        /// Runs synchronously on the UI thread. The Files setter then rebuilds the grid from the
        /// service's new files.
        /// </summary>
        private void RefreshList()
        {
            SetStatus(ResourceUtils.GetString("filesImport", 14), true);
            Cursor = Cursors.WaitCursor;
            IMovieService movieService = MovieServiceFactory.getMovieService();
            Files = movieService.GetNewFiles();
            Cursor = Cursors.Arrow;
            SetStatus(string.Empty, false);
        }

        /// <summary>
        /// statusStrip.Update repaints at once, so the text and progress bar appear even while the
        /// UI thread is busy, as in RefreshList or a cover download.
        /// </summary>
        private void SetStatus(string status, bool progressVisible)
        {
            statusLabel.Text = status;
            statusProgressBar.Visible = progressVisible;
            statusStrip.Update();
        }

        /// <summary>
        /// Each checkbox value is bound to the bool Import property, which makes the cast to bool
        /// hold for bound rows.
        /// </summary>
        private void UpdateSelectedCount()
        {
            int selectedCount = 0;
            foreach (DataGridViewRow row in filesGridView.Rows)
            {
                var cell = (DataGridViewCheckBoxCell) row.Cells["selectColumn"];
                selectedCount = ((bool) cell.Value) ? (selectedCount + 1) : selectedCount;
            }

            statusSelectedCountLabel.Text = string.Format(ResourceUtils.GetString("filesImport", 11), selectedCount);
        }

        /// <summary>
        /// Replaces the designer's English captions with localized strings from resource entries 0
        /// to 9.
        /// </summary>
        private void UpdateUI()
        {
            Text = ResourceUtils.GetString("filesImport", 0);
            refreshToolButton.ToolTipText = ResourceUtils.GetString("filesImport", 1);
            checkToolButton.ToolTipText = ResourceUtils.GetString("filesImport", 2);
            checkAllToolMenuItem.Text = ResourceUtils.GetString("filesImport", 3);
            uncheckAllToolMenuItem.Text = ResourceUtils.GetString("filesImport", 4);
            searchToolButton.ToolTipText = ResourceUtils.GetString("filesImport", 5);
            addSelectedToolButton.ToolTipText = ResourceUtils.GetString("filesImport", 6);
            previewToolButton.ToolTipText = ResourceUtils.GetString("filesImport", 7);
            fileNameColumn.HeaderText = ResourceUtils.GetString("filesImport", 8);
            m_matchedMoviesColumn.HeaderText = ResourceUtils.GetString("filesImport", 9);
        }

        #endregion
    }
}
