namespace MPMovieCatalog.Forms
{
    partial class EditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.movieTab = new System.Windows.Forms.TabControl();
            this.movieTabPage = new System.Windows.Forms.TabPage();
            this.discIdLabel = new System.Windows.Forms.Label();
            this.discIdUpDown = new System.Windows.Forms.NumericUpDown();
            this.watchedCheckBox = new System.Windows.Forms.CheckBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.mpaaRatingComboBox = new System.Windows.Forms.ComboBox();
            this.actorsGroupBox = new System.Windows.Forms.GroupBox();
            this.addActorButton = new System.Windows.Forms.Button();
            this.newActorTextBox = new System.Windows.Forms.TextBox();
            this.unmapActorButton = new System.Windows.Forms.Button();
            this.mapActorButton = new System.Windows.Forms.Button();
            this.movieActorsListBox = new System.Windows.Forms.ListBox();
            this.availableActorsListBox = new System.Windows.Forms.ListBox();
            this.genresGroupBox = new System.Windows.Forms.GroupBox();
            this.genresCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.addGenreButton = new System.Windows.Forms.Button();
            this.newGenreTextBox = new System.Windows.Forms.TextBox();
            this.mpaaRatingLabel = new System.Windows.Forms.Label();
            this.imdbGroupBox = new System.Windows.Forms.GroupBox();
            this.imdbVotesTextBox = new System.Windows.Forms.TextBox();
            this.imdbVotesLabel = new System.Windows.Forms.Label();
            this.imdbNumberTextBox = new System.Windows.Forms.TextBox();
            this.imdbRatingLabel = new System.Windows.Forms.Label();
            this.imdbNumberLabel = new System.Windows.Forms.Label();
            this.imdbRatingTextBox = new System.Windows.Forms.TextBox();
            this.runtimeUpDown = new System.Windows.Forms.NumericUpDown();
            this.runtimeLabel = new System.Windows.Forms.Label();
            this.taglineTextBox = new System.Windows.Forms.TextBox();
            this.taglineLabel = new System.Windows.Forms.Label();
            this.writerTextBox = new System.Windows.Forms.TextBox();
            this.writerLabel = new System.Windows.Forms.Label();
            this.yearLabel = new System.Windows.Forms.Label();
            this.yearUpDown = new System.Windows.Forms.NumericUpDown();
            this.directorTextBox = new System.Windows.Forms.TextBox();
            this.directorLabel = new System.Windows.Forms.Label();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.descriptionTabPage = new System.Windows.Forms.TabPage();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.pictureTabPage = new System.Windows.Forms.TabPage();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.browsePictureFileButton = new System.Windows.Forms.Button();
            this.pictureFileTextBox = new System.Windows.Forms.TextBox();
            this.pathLabel = new System.Windows.Forms.Label();
            this.filesTabPage = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.filesListBox = new System.Windows.Forms.ListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.deleteFileButton = new System.Windows.Forms.Button();
            this.addFileButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panel1.SuspendLayout();
            this.movieTab.SuspendLayout();
            this.movieTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.discIdUpDown)).BeginInit();
            this.actorsGroupBox.SuspendLayout();
            this.genresGroupBox.SuspendLayout();
            this.imdbGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearUpDown)).BeginInit();
            this.descriptionTabPage.SuspendLayout();
            this.pictureTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.filesTabPage.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.saveButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 403);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(634, 41);
            this.panel1.TabIndex = 1;
            // 
            // saveButton
            // 
            this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.saveButton.Location = new System.Drawing.Point(464, 8);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "Ok";
            this.saveButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(552, 8);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // movieTab
            // 
            this.movieTab.Controls.Add(this.movieTabPage);
            this.movieTab.Controls.Add(this.descriptionTabPage);
            this.movieTab.Controls.Add(this.pictureTabPage);
            this.movieTab.Controls.Add(this.filesTabPage);
            this.movieTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.movieTab.Location = new System.Drawing.Point(0, 0);
            this.movieTab.Name = "movieTab";
            this.movieTab.SelectedIndex = 0;
            this.movieTab.Size = new System.Drawing.Size(634, 403);
            this.movieTab.TabIndex = 2;
            // 
            // movieTabPage
            // 
            this.movieTabPage.Controls.Add(this.discIdLabel);
            this.movieTabPage.Controls.Add(this.discIdUpDown);
            this.movieTabPage.Controls.Add(this.watchedCheckBox);
            this.movieTabPage.Controls.Add(this.searchButton);
            this.movieTabPage.Controls.Add(this.mpaaRatingComboBox);
            this.movieTabPage.Controls.Add(this.actorsGroupBox);
            this.movieTabPage.Controls.Add(this.genresGroupBox);
            this.movieTabPage.Controls.Add(this.mpaaRatingLabel);
            this.movieTabPage.Controls.Add(this.imdbGroupBox);
            this.movieTabPage.Controls.Add(this.runtimeUpDown);
            this.movieTabPage.Controls.Add(this.runtimeLabel);
            this.movieTabPage.Controls.Add(this.taglineTextBox);
            this.movieTabPage.Controls.Add(this.taglineLabel);
            this.movieTabPage.Controls.Add(this.writerTextBox);
            this.movieTabPage.Controls.Add(this.writerLabel);
            this.movieTabPage.Controls.Add(this.yearLabel);
            this.movieTabPage.Controls.Add(this.yearUpDown);
            this.movieTabPage.Controls.Add(this.directorTextBox);
            this.movieTabPage.Controls.Add(this.directorLabel);
            this.movieTabPage.Controls.Add(this.titleTextBox);
            this.movieTabPage.Controls.Add(this.titleLabel);
            this.movieTabPage.Location = new System.Drawing.Point(4, 22);
            this.movieTabPage.Name = "movieTabPage";
            this.movieTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.movieTabPage.Size = new System.Drawing.Size(626, 377);
            this.movieTabPage.TabIndex = 0;
            this.movieTabPage.Text = "Movie";
            this.movieTabPage.UseVisualStyleBackColor = true;
            // 
            // discIdLabel
            // 
            this.discIdLabel.Location = new System.Drawing.Point(520, 84);
            this.discIdLabel.Name = "discIdLabel";
            this.discIdLabel.Size = new System.Drawing.Size(56, 23);
            this.discIdLabel.TabIndex = 21;
            this.discIdLabel.Text = "Disc №";
            this.discIdLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // discIdUpDown
            // 
            this.discIdUpDown.Location = new System.Drawing.Point(584, 80);
            this.discIdUpDown.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.discIdUpDown.Name = "discIdUpDown";
            this.discIdUpDown.Size = new System.Drawing.Size(40, 20);
            this.discIdUpDown.TabIndex = 20;
            // 
            // watchedCheckBox
            // 
            this.watchedCheckBox.AutoSize = true;
            this.watchedCheckBox.Location = new System.Drawing.Point(392, 82);
            this.watchedCheckBox.Name = "watchedCheckBox";
            this.watchedCheckBox.Size = new System.Drawing.Size(70, 17);
            this.watchedCheckBox.TabIndex = 19;
            this.watchedCheckBox.Text = "Watched";
            this.watchedCheckBox.UseVisualStyleBackColor = true;
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(549, 7);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 18;
            this.searchButton.Text = "Find...";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // mpaaRatingComboBox
            // 
            this.mpaaRatingComboBox.FormattingEnabled = true;
            this.mpaaRatingComboBox.Items.AddRange(new object[] {
            "",
            "G",
            "PG",
            "PG-13",
            "R",
            "NC-17"});
            this.mpaaRatingComboBox.Location = new System.Drawing.Point(536, 120);
            this.mpaaRatingComboBox.Name = "mpaaRatingComboBox";
            this.mpaaRatingComboBox.Size = new System.Drawing.Size(88, 21);
            this.mpaaRatingComboBox.TabIndex = 7;
            // 
            // actorsGroupBox
            // 
            this.actorsGroupBox.Controls.Add(this.addActorButton);
            this.actorsGroupBox.Controls.Add(this.newActorTextBox);
            this.actorsGroupBox.Controls.Add(this.unmapActorButton);
            this.actorsGroupBox.Controls.Add(this.mapActorButton);
            this.actorsGroupBox.Controls.Add(this.movieActorsListBox);
            this.actorsGroupBox.Controls.Add(this.availableActorsListBox);
            this.actorsGroupBox.Location = new System.Drawing.Point(192, 152);
            this.actorsGroupBox.Name = "actorsGroupBox";
            this.actorsGroupBox.Size = new System.Drawing.Size(432, 224);
            this.actorsGroupBox.TabIndex = 9;
            this.actorsGroupBox.TabStop = false;
            this.actorsGroupBox.Text = "Actors";
            // 
            // addActorButton
            // 
            this.addActorButton.Image = global::MPMovieCatalog.Properties.Resources.add;
            this.addActorButton.Location = new System.Drawing.Point(168, 191);
            this.addActorButton.Name = "addActorButton";
            this.addActorButton.Size = new System.Drawing.Size(24, 23);
            this.addActorButton.TabIndex = 2;
            this.addActorButton.UseVisualStyleBackColor = true;
            this.addActorButton.Click += new System.EventHandler(this.addActorButton_Click);
            // 
            // newActorTextBox
            // 
            this.newActorTextBox.Location = new System.Drawing.Point(8, 192);
            this.newActorTextBox.Name = "newActorTextBox";
            this.newActorTextBox.Size = new System.Drawing.Size(152, 20);
            this.newActorTextBox.TabIndex = 1;
            // 
            // unmapActorButton
            // 
            this.unmapActorButton.Image = global::MPMovieCatalog.Properties.Resources.left16;
            this.unmapActorButton.Location = new System.Drawing.Point(200, 104);
            this.unmapActorButton.Name = "unmapActorButton";
            this.unmapActorButton.Size = new System.Drawing.Size(32, 23);
            this.unmapActorButton.TabIndex = 4;
            this.unmapActorButton.UseVisualStyleBackColor = true;
            this.unmapActorButton.Click += new System.EventHandler(this.unmapActorButton_Click);
            // 
            // mapActorButton
            // 
            this.mapActorButton.Image = global::MPMovieCatalog.Properties.Resources.right16;
            this.mapActorButton.Location = new System.Drawing.Point(200, 72);
            this.mapActorButton.Name = "mapActorButton";
            this.mapActorButton.Size = new System.Drawing.Size(32, 23);
            this.mapActorButton.TabIndex = 3;
            this.mapActorButton.UseVisualStyleBackColor = true;
            this.mapActorButton.Click += new System.EventHandler(this.mapActorButton_Click);
            // 
            // movieActorsListBox
            // 
            this.movieActorsListBox.FormattingEnabled = true;
            this.movieActorsListBox.Location = new System.Drawing.Point(240, 16);
            this.movieActorsListBox.Name = "movieActorsListBox";
            this.movieActorsListBox.Size = new System.Drawing.Size(184, 199);
            this.movieActorsListBox.TabIndex = 5;
            this.movieActorsListBox.DoubleClick += new System.EventHandler(this.unmapActorButton_Click);
            // 
            // availableActorsListBox
            // 
            this.availableActorsListBox.FormattingEnabled = true;
            this.availableActorsListBox.Location = new System.Drawing.Point(8, 16);
            this.availableActorsListBox.Name = "availableActorsListBox";
            this.availableActorsListBox.Size = new System.Drawing.Size(184, 173);
            this.availableActorsListBox.Sorted = true;
            this.availableActorsListBox.TabIndex = 0;
            this.availableActorsListBox.DoubleClick += new System.EventHandler(this.mapActorButton_Click);
            // 
            // genresGroupBox
            // 
            this.genresGroupBox.Controls.Add(this.genresCheckedListBox);
            this.genresGroupBox.Controls.Add(this.addGenreButton);
            this.genresGroupBox.Controls.Add(this.newGenreTextBox);
            this.genresGroupBox.Location = new System.Drawing.Point(0, 152);
            this.genresGroupBox.Name = "genresGroupBox";
            this.genresGroupBox.Size = new System.Drawing.Size(184, 224);
            this.genresGroupBox.TabIndex = 8;
            this.genresGroupBox.TabStop = false;
            this.genresGroupBox.Text = "Genres";
            // 
            // genresCheckedListBox
            // 
            this.genresCheckedListBox.FormattingEnabled = true;
            this.genresCheckedListBox.Location = new System.Drawing.Point(8, 16);
            this.genresCheckedListBox.Name = "genresCheckedListBox";
            this.genresCheckedListBox.Size = new System.Drawing.Size(168, 169);
            this.genresCheckedListBox.TabIndex = 0;
            // 
            // addGenreButton
            // 
            this.addGenreButton.Image = global::MPMovieCatalog.Properties.Resources.add;
            this.addGenreButton.Location = new System.Drawing.Point(152, 191);
            this.addGenreButton.Name = "addGenreButton";
            this.addGenreButton.Size = new System.Drawing.Size(24, 23);
            this.addGenreButton.TabIndex = 2;
            this.addGenreButton.UseVisualStyleBackColor = true;
            this.addGenreButton.Click += new System.EventHandler(this.addGenreButton_Click);
            // 
            // newGenreTextBox
            // 
            this.newGenreTextBox.Location = new System.Drawing.Point(8, 192);
            this.newGenreTextBox.Name = "newGenreTextBox";
            this.newGenreTextBox.Size = new System.Drawing.Size(136, 20);
            this.newGenreTextBox.TabIndex = 1;
            // 
            // mpaaRatingLabel
            // 
            this.mpaaRatingLabel.Location = new System.Drawing.Point(448, 124);
            this.mpaaRatingLabel.Name = "mpaaRatingLabel";
            this.mpaaRatingLabel.Size = new System.Drawing.Size(81, 20);
            this.mpaaRatingLabel.TabIndex = 17;
            this.mpaaRatingLabel.Text = "MPAA Rating";
            this.mpaaRatingLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // imdbGroupBox
            // 
            this.imdbGroupBox.Controls.Add(this.imdbVotesTextBox);
            this.imdbGroupBox.Controls.Add(this.imdbVotesLabel);
            this.imdbGroupBox.Controls.Add(this.imdbNumberTextBox);
            this.imdbGroupBox.Controls.Add(this.imdbRatingLabel);
            this.imdbGroupBox.Controls.Add(this.imdbNumberLabel);
            this.imdbGroupBox.Controls.Add(this.imdbRatingTextBox);
            this.imdbGroupBox.Location = new System.Drawing.Point(0, 104);
            this.imdbGroupBox.Name = "imdbGroupBox";
            this.imdbGroupBox.Size = new System.Drawing.Size(440, 48);
            this.imdbGroupBox.TabIndex = 6;
            this.imdbGroupBox.TabStop = false;
            this.imdbGroupBox.Text = "IMDB";
            // 
            // imdbVotesTextBox
            // 
            this.imdbVotesTextBox.Location = new System.Drawing.Point(336, 16);
            this.imdbVotesTextBox.Name = "imdbVotesTextBox";
            this.imdbVotesTextBox.Size = new System.Drawing.Size(92, 20);
            this.imdbVotesTextBox.TabIndex = 2;
            // 
            // imdbVotesLabel
            // 
            this.imdbVotesLabel.Location = new System.Drawing.Point(288, 20);
            this.imdbVotesLabel.Name = "imdbVotesLabel";
            this.imdbVotesLabel.Size = new System.Drawing.Size(43, 20);
            this.imdbVotesLabel.TabIndex = 16;
            this.imdbVotesLabel.Text = "Votes";
            this.imdbVotesLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // imdbNumberTextBox
            // 
            this.imdbNumberTextBox.Location = new System.Drawing.Point(208, 16);
            this.imdbNumberTextBox.Name = "imdbNumberTextBox";
            this.imdbNumberTextBox.Size = new System.Drawing.Size(72, 20);
            this.imdbNumberTextBox.TabIndex = 1;
            // 
            // imdbRatingLabel
            // 
            this.imdbRatingLabel.Location = new System.Drawing.Point(8, 20);
            this.imdbRatingLabel.Name = "imdbRatingLabel";
            this.imdbRatingLabel.Size = new System.Drawing.Size(64, 20);
            this.imdbRatingLabel.TabIndex = 13;
            this.imdbRatingLabel.Text = "Rating";
            // 
            // imdbNumberLabel
            // 
            this.imdbNumberLabel.Location = new System.Drawing.Point(144, 20);
            this.imdbNumberLabel.Name = "imdbNumberLabel";
            this.imdbNumberLabel.Size = new System.Drawing.Size(56, 20);
            this.imdbNumberLabel.TabIndex = 12;
            this.imdbNumberLabel.Text = "Number";
            this.imdbNumberLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // imdbRatingTextBox
            // 
            this.imdbRatingTextBox.Location = new System.Drawing.Point(80, 16);
            this.imdbRatingTextBox.Name = "imdbRatingTextBox";
            this.imdbRatingTextBox.Size = new System.Drawing.Size(56, 20);
            this.imdbRatingTextBox.TabIndex = 0;
            // 
            // runtimeUpDown
            // 
            this.runtimeUpDown.Location = new System.Drawing.Point(248, 80);
            this.runtimeUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.runtimeUpDown.Name = "runtimeUpDown";
            this.runtimeUpDown.Size = new System.Drawing.Size(56, 20);
            this.runtimeUpDown.TabIndex = 5;
            // 
            // runtimeLabel
            // 
            this.runtimeLabel.Location = new System.Drawing.Point(144, 84);
            this.runtimeLabel.Name = "runtimeLabel";
            this.runtimeLabel.Size = new System.Drawing.Size(99, 20);
            this.runtimeLabel.TabIndex = 10;
            this.runtimeLabel.Text = "Runtime";
            this.runtimeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // taglineTextBox
            // 
            this.taglineTextBox.Location = new System.Drawing.Point(80, 32);
            this.taglineTextBox.Name = "taglineTextBox";
            this.taglineTextBox.Size = new System.Drawing.Size(544, 20);
            this.taglineTextBox.TabIndex = 1;
            // 
            // taglineLabel
            // 
            this.taglineLabel.AutoSize = true;
            this.taglineLabel.Location = new System.Drawing.Point(0, 36);
            this.taglineLabel.Name = "taglineLabel";
            this.taglineLabel.Size = new System.Drawing.Size(42, 13);
            this.taglineLabel.TabIndex = 8;
            this.taglineLabel.Text = "Tagline";
            // 
            // writerTextBox
            // 
            this.writerTextBox.Location = new System.Drawing.Point(392, 56);
            this.writerTextBox.Name = "writerTextBox";
            this.writerTextBox.Size = new System.Drawing.Size(232, 20);
            this.writerTextBox.TabIndex = 3;
            // 
            // writerLabel
            // 
            this.writerLabel.Location = new System.Drawing.Point(304, 60);
            this.writerLabel.Name = "writerLabel";
            this.writerLabel.Size = new System.Drawing.Size(80, 20);
            this.writerLabel.TabIndex = 6;
            this.writerLabel.Text = "Writer";
            this.writerLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // yearLabel
            // 
            this.yearLabel.AutoSize = true;
            this.yearLabel.Location = new System.Drawing.Point(0, 84);
            this.yearLabel.Name = "yearLabel";
            this.yearLabel.Size = new System.Drawing.Size(29, 13);
            this.yearLabel.TabIndex = 5;
            this.yearLabel.Text = "Year";
            // 
            // yearUpDown
            // 
            this.yearUpDown.Location = new System.Drawing.Point(80, 80);
            this.yearUpDown.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.yearUpDown.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.yearUpDown.Name = "yearUpDown";
            this.yearUpDown.Size = new System.Drawing.Size(56, 20);
            this.yearUpDown.TabIndex = 4;
            this.yearUpDown.Value = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            // 
            // directorTextBox
            // 
            this.directorTextBox.Location = new System.Drawing.Point(80, 56);
            this.directorTextBox.Name = "directorTextBox";
            this.directorTextBox.Size = new System.Drawing.Size(224, 20);
            this.directorTextBox.TabIndex = 2;
            // 
            // directorLabel
            // 
            this.directorLabel.AutoSize = true;
            this.directorLabel.Location = new System.Drawing.Point(0, 60);
            this.directorLabel.Name = "directorLabel";
            this.directorLabel.Size = new System.Drawing.Size(44, 13);
            this.directorLabel.TabIndex = 2;
            this.directorLabel.Text = "Director";
            // 
            // titleTextBox
            // 
            this.titleTextBox.Location = new System.Drawing.Point(80, 8);
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.Size = new System.Drawing.Size(464, 20);
            this.titleTextBox.TabIndex = 0;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new System.Drawing.Point(0, 12);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(27, 13);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Title";
            // 
            // descriptionTabPage
            // 
            this.descriptionTabPage.Controls.Add(this.descriptionTextBox);
            this.descriptionTabPage.Location = new System.Drawing.Point(4, 22);
            this.descriptionTabPage.Name = "descriptionTabPage";
            this.descriptionTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.descriptionTabPage.Size = new System.Drawing.Size(626, 377);
            this.descriptionTabPage.TabIndex = 1;
            this.descriptionTabPage.Text = "Description";
            this.descriptionTabPage.UseVisualStyleBackColor = true;
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descriptionTextBox.Location = new System.Drawing.Point(3, 3);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(620, 371);
            this.descriptionTextBox.TabIndex = 0;
            // 
            // pictureTabPage
            // 
            this.pictureTabPage.Controls.Add(this.pictureBox);
            this.pictureTabPage.Controls.Add(this.browsePictureFileButton);
            this.pictureTabPage.Controls.Add(this.pictureFileTextBox);
            this.pictureTabPage.Controls.Add(this.pathLabel);
            this.pictureTabPage.Location = new System.Drawing.Point(4, 22);
            this.pictureTabPage.Name = "pictureTabPage";
            this.pictureTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.pictureTabPage.Size = new System.Drawing.Size(626, 377);
            this.pictureTabPage.TabIndex = 2;
            this.pictureTabPage.Text = "Picture";
            this.pictureTabPage.UseVisualStyleBackColor = true;
            // 
            // pictureBox
            // 
            this.pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox.Location = new System.Drawing.Point(8, 40);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(608, 336);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 3;
            this.pictureBox.TabStop = false;
            // 
            // browsePictureFileButton
            // 
            this.browsePictureFileButton.Location = new System.Drawing.Point(560, 7);
            this.browsePictureFileButton.Name = "browsePictureFileButton";
            this.browsePictureFileButton.Size = new System.Drawing.Size(56, 23);
            this.browsePictureFileButton.TabIndex = 2;
            this.browsePictureFileButton.Text = "Browse...";
            this.browsePictureFileButton.UseVisualStyleBackColor = true;
            this.browsePictureFileButton.Click += new System.EventHandler(this.browsePictureFileButton_Click);
            // 
            // pictureFileTextBox
            // 
            this.pictureFileTextBox.Location = new System.Drawing.Point(40, 8);
            this.pictureFileTextBox.Name = "pictureFileTextBox";
            this.pictureFileTextBox.Size = new System.Drawing.Size(512, 20);
            this.pictureFileTextBox.TabIndex = 1;
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Location = new System.Drawing.Point(0, 12);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Size = new System.Drawing.Size(29, 13);
            this.pathLabel.TabIndex = 0;
            this.pathLabel.Text = "Path";
            // 
            // filesTabPage
            // 
            this.filesTabPage.Controls.Add(this.panel3);
            this.filesTabPage.Controls.Add(this.panel2);
            this.filesTabPage.Location = new System.Drawing.Point(4, 22);
            this.filesTabPage.Name = "filesTabPage";
            this.filesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.filesTabPage.Size = new System.Drawing.Size(626, 377);
            this.filesTabPage.TabIndex = 3;
            this.filesTabPage.Text = "Files";
            this.filesTabPage.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.filesListBox);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(525, 371);
            this.panel3.TabIndex = 2;
            // 
            // filesListBox
            // 
            this.filesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filesListBox.FormattingEnabled = true;
            this.filesListBox.Location = new System.Drawing.Point(0, 0);
            this.filesListBox.Name = "filesListBox";
            this.filesListBox.Size = new System.Drawing.Size(525, 368);
            this.filesListBox.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.deleteFileButton);
            this.panel2.Controls.Add(this.addFileButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(528, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(95, 371);
            this.panel2.TabIndex = 1;
            // 
            // deleteFileButton
            // 
            this.deleteFileButton.Location = new System.Drawing.Point(8, 40);
            this.deleteFileButton.Name = "deleteFileButton";
            this.deleteFileButton.Size = new System.Drawing.Size(80, 23);
            this.deleteFileButton.TabIndex = 1;
            this.deleteFileButton.Text = "Delete";
            this.deleteFileButton.UseVisualStyleBackColor = true;
            this.deleteFileButton.Click += new System.EventHandler(this.deleteFileButton_Click);
            // 
            // addFileButton
            // 
            this.addFileButton.Location = new System.Drawing.Point(8, 8);
            this.addFileButton.Name = "addFileButton";
            this.addFileButton.Size = new System.Drawing.Size(80, 23);
            this.addFileButton.TabIndex = 0;
            this.addFileButton.Text = "Add";
            this.addFileButton.UseVisualStyleBackColor = true;
            this.addFileButton.Click += new System.EventHandler(this.addFileButton_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "All files|*.*";
            // 
            // EditForm
            // 
            this.AcceptButton = this.saveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(634, 444);
            this.Controls.Add(this.movieTab);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(640, 476);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 476);
            this.Name = "EditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit";
            this.panel1.ResumeLayout(false);
            this.movieTab.ResumeLayout(false);
            this.movieTabPage.ResumeLayout(false);
            this.movieTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.discIdUpDown)).EndInit();
            this.actorsGroupBox.ResumeLayout(false);
            this.actorsGroupBox.PerformLayout();
            this.genresGroupBox.ResumeLayout(false);
            this.genresGroupBox.PerformLayout();
            this.imdbGroupBox.ResumeLayout(false);
            this.imdbGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearUpDown)).EndInit();
            this.descriptionTabPage.ResumeLayout(false);
            this.descriptionTabPage.PerformLayout();
            this.pictureTabPage.ResumeLayout(false);
            this.pictureTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.filesTabPage.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl movieTab;
        private System.Windows.Forms.TabPage movieTabPage;
        private System.Windows.Forms.Label yearLabel;
        private System.Windows.Forms.NumericUpDown yearUpDown;
        private System.Windows.Forms.TextBox directorTextBox;
        private System.Windows.Forms.Label directorLabel;
        private System.Windows.Forms.TextBox titleTextBox;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.TabPage descriptionTabPage;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TabPage pictureTabPage;
        private System.Windows.Forms.Button browsePictureFileButton;
        private System.Windows.Forms.TextBox pictureFileTextBox;
        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.TextBox writerTextBox;
        private System.Windows.Forms.Label writerLabel;
        private System.Windows.Forms.TextBox taglineTextBox;
        private System.Windows.Forms.Label taglineLabel;
        private System.Windows.Forms.NumericUpDown runtimeUpDown;
        private System.Windows.Forms.Label runtimeLabel;
        private System.Windows.Forms.Label imdbRatingLabel;
        private System.Windows.Forms.Label imdbNumberLabel;
        private System.Windows.Forms.TextBox imdbRatingTextBox;
        private System.Windows.Forms.TextBox imdbNumberTextBox;
        private System.Windows.Forms.Label mpaaRatingLabel;
        private System.Windows.Forms.GroupBox imdbGroupBox;
        private System.Windows.Forms.TextBox imdbVotesTextBox;
        private System.Windows.Forms.Label imdbVotesLabel;
        private System.Windows.Forms.GroupBox genresGroupBox;
        private System.Windows.Forms.GroupBox actorsGroupBox;
        private System.Windows.Forms.Button addGenreButton;
        private System.Windows.Forms.TextBox newGenreTextBox;
        private System.Windows.Forms.ComboBox mpaaRatingComboBox;
        private System.Windows.Forms.CheckedListBox genresCheckedListBox;
        private System.Windows.Forms.ListBox movieActorsListBox;
        private System.Windows.Forms.ListBox availableActorsListBox;
        private System.Windows.Forms.Button unmapActorButton;
        private System.Windows.Forms.Button mapActorButton;
        private System.Windows.Forms.Button addActorButton;
        private System.Windows.Forms.TextBox newActorTextBox;
        private System.Windows.Forms.TabPage filesTabPage;
        private System.Windows.Forms.Button addFileButton;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ListBox filesListBox;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button deleteFileButton;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.CheckBox watchedCheckBox;
        private System.Windows.Forms.NumericUpDown discIdUpDown;
        private System.Windows.Forms.Label discIdLabel;
    }
}
