/*
 * Searches through FetcherUtils.FindMovie, listing each hit's title and the key it came under, and
 * tags each row with its FetchedMovie. A non-empty SearchString set before showing runs the search
 * once the form appears. OK or a double-click reads the chosen hit's MovieInfo, which may fetch
 * details over the network. The dialog closes with OK only when that yields a value; otherwise it
 * shows an error and stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Forms
{
    /// <summary>
    /// Searches the grabber scripts chosen in the Options for a title and returns the details of
    /// the chosen match.
    /// </summary>
    public class SearchMovieForm : Form
    {
        private TextBox searchTextBox;
        private Button searchButton;
        private ListView moviesListView;
        private ColumnHeader titleColumnHeader;
        private ColumnHeader scriptColumnHeader;
        private Button okButton;
        private Button cancelButton;

        public SearchMovieForm()
        {
            InitializeComponent();
            UpdateUI();
        }

        public string SearchString
        {
            get { return searchTextBox.Text; }
            set { searchTextBox.Text = value; }
        }

        /// <summary>
        /// The details of the chosen match, set when the dialog closes with OK.
        /// </summary>
        public MovieInfo MovieInfo { get; private set; }

        private void SearchMovieForm_Shown(object sender, EventArgs e)
        {
            // Searching on Shown rather than in the constructor lets a caller set SearchString
            // after construction and still get results at once.
            if (!string.IsNullOrEmpty(SearchString))
            {
                Search();
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void Search()
        {
            Cursor = Cursors.WaitCursor;
            moviesListView.Items.Clear();
            foreach (KeyValuePair<string, List<FetchedMovie>> result in FetcherUtils.FindMovie(SearchString))
            {
                foreach (FetchedMovie fetchedMovie in result.Value)
                {
                    ListViewItem item = new ListViewItem(new string[] { fetchedMovie.Title, result.Key });
                    item.Tag = fetchedMovie;
                    moviesListView.Items.Add(item);
                }
            }
            if (moviesListView.Items.Count > 0)
            {
                // Pre-selecting the first hit lets OK accept it without a click.
                moviesListView.Items[0].Selected = true;
            }
            Cursor = Cursors.Arrow;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // With no hit selected, OK does nothing and the dialog stays open.
            if (moviesListView.SelectedItems.Count == 0)
            {
                return;
            }
            Cursor = Cursors.WaitCursor;
            // The getter fetches on first read and, since a null result is not cached, retries on
            // a later OK.
            MovieInfo = ((FetchedMovie)moviesListView.SelectedItems[0].Tag).MovieInfo;
            Cursor = Cursors.Arrow;
            if (MovieInfo == null)
            {
                MessageBox.Show(this, ResourceUtils.GetString("search", 4), ResourceUtils.GetString("common", 0), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult closes the modal dialog; the OK button has no DialogResult of
            // its own, so this is its only way to close.
            DialogResult = DialogResult.OK;
        }

        private void UpdateUI()
        {
            Text = ResourceUtils.GetString("search", 0);
            searchButton.Text = ResourceUtils.GetString("search", 1);
            titleColumnHeader.Text = ResourceUtils.GetString("search", 2);
            scriptColumnHeader.Text = ResourceUtils.GetString("search", 3);
            okButton.Text = ResourceUtils.GetString("common", 6);
            cancelButton.Text = ResourceUtils.GetString("common", 5);
        }

        /// <summary>
        /// AcceptButton is the search button, so Enter in the text box runs a search rather than
        /// accepting a hit.
        /// </summary>
        private void InitializeComponent()
        {
            this.searchTextBox = new TextBox();
            this.searchButton = new Button();
            this.moviesListView = new ListView();
            this.titleColumnHeader = new ColumnHeader();
            this.scriptColumnHeader = new ColumnHeader();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();

            this.searchTextBox.Location = new Point(12, 12);
            this.searchTextBox.Size = new Size(380, 20);
            this.searchButton.Location = new Point(398, 10);
            this.searchButton.Size = new Size(75, 23);
            this.searchButton.Click += new EventHandler(this.searchButton_Click);

            this.titleColumnHeader.Width = 300;
            this.scriptColumnHeader.Width = 150;
            this.moviesListView.Columns.AddRange(new ColumnHeader[] { this.titleColumnHeader, this.scriptColumnHeader });
            this.moviesListView.FullRowSelect = true;
            this.moviesListView.HideSelection = false;
            this.moviesListView.Location = new Point(12, 40);
            this.moviesListView.MultiSelect = false;
            this.moviesListView.Size = new Size(461, 250);
            this.moviesListView.View = View.Details;
            this.moviesListView.DoubleClick += new EventHandler(this.okButton_Click);

            this.okButton.Location = new Point(317, 300);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(398, 300);
            this.cancelButton.Size = new Size(75, 23);

            this.AcceptButton = this.searchButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(485, 335);
            this.Controls.AddRange(new Control[] { this.searchTextBox, this.searchButton, this.moviesListView, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Shown += new EventHandler(this.SearchMovieForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
