/*
 * Lets the user pick and order fields with two list boxes: the left holds unchosen fields, and the
 * right holds the chosen ones in order. Setting SelectedFields refills both lists from the given
 * list and Fields.All. The add and remove buttons, or a double-click, move the highlighted item
 * across the lists. Up and down shift it within the right list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Forms
{
    /// <summary>
    /// Chooses fields from all fields and orders them; SelectedFields is an ArrayList of Field.
    /// </summary>
    public class FieldsForm : Form
    {
        private ListBox availableListBox;
        private ListBox selectedListBox;
        private Label availableLabel;
        private Label selectedLabel;
        private Button addButton;
        private Button removeButton;
        private Button upButton;
        private Button downButton;
        private Button okButton;
        private Button cancelButton;

        public FieldsForm()
        {
            InitializeComponent();
            UpdateUI();
            // The empty selection puts every field of Fields.All in the left list, so the dialog
            // works before a caller sets its own selection.
            SelectedFields = new ArrayList();
        }

        public ArrayList SelectedFields
        {
            // A new list in the right box's shown order, so changes to it do not touch the dialog.
            get { return new ArrayList(selectedListBox.Items); }
            set
            {
                selectedListBox.Items.Clear();
                availableListBox.Items.Clear();
                // Fields are added in the given order, and that order becomes the initial order on
                // the right.
                foreach (Field field in value)
                {
                    selectedListBox.Items.Add(field);
                }
                foreach (Field field in Fields.All)
                {
                    // Contains decides by Field's Equals; a field found in value is left out of
                    // the left list so it shows in only one box.
                    if (!value.Contains(field))
                    {
                        availableListBox.Items.Add(field);
                    }
                }
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            MoveItem(availableListBox, selectedListBox);
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            MoveItem(selectedListBox, availableListBox);
        }

        private void MoveItem(ListBox from, ListBox to)
        {
            object item = from.SelectedItem;
            // With nothing highlighted the click does nothing.
            if (item != null)
            {
                from.Items.Remove(item);
                // Add appends and returns the new index, so a moved field lands at the end of the
                // target list and stays highlighted there.
                to.SelectedIndex = to.Items.Add(item);
            }
        }

        private void upButton_Click(object sender, EventArgs e)
        {
            ShiftSelected(-1);
        }

        private void downButton_Click(object sender, EventArgs e)
        {
            ShiftSelected(1);
        }

        private void ShiftSelected(int offset)
        {
            int index = selectedListBox.SelectedIndex;
            // Guards both ends: with three items, index 0 and offset -1 gives -1, and index 2 and
            // offset 1 gives 3, and both are refused.
            if (index >= 0 && index + offset >= 0 && index + offset < selectedListBox.Items.Count)
            {
                object item = selectedListBox.Items[index];
                selectedListBox.Items.RemoveAt(index);
                selectedListBox.Items.Insert(index + offset, item);
                // Re-selecting the moved item lets repeated clicks keep moving the same field.
                selectedListBox.SelectedIndex = index + offset;
            }
        }

        private void UpdateUI()
        {
            availableLabel.Text = ResourceUtils.GetString("fields", 0);
            selectedLabel.Text = ResourceUtils.GetString("fields", 1);
            addButton.Text = ResourceUtils.GetString("fields", 2);
            removeButton.Text = ResourceUtils.GetString("fields", 3);
            upButton.Text = ResourceUtils.GetString("fields", 4);
            downButton.Text = ResourceUtils.GetString("fields", 5);
            okButton.Text = ResourceUtils.GetString("common", 6);
            cancelButton.Text = ResourceUtils.GetString("common", 5);
        }

        private void InitializeComponent()
        {
            this.availableLabel = new Label();
            this.selectedLabel = new Label();
            this.availableListBox = new ListBox();
            this.selectedListBox = new ListBox();
            this.addButton = new Button();
            this.removeButton = new Button();
            this.upButton = new Button();
            this.downButton = new Button();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();

            this.availableLabel.Location = new Point(12, 9);
            this.availableLabel.Size = new Size(160, 16);
            this.availableListBox.Location = new Point(12, 28);
            this.availableListBox.Size = new Size(160, 220);
            this.availableListBox.DoubleClick += new EventHandler(this.addButton_Click);

            this.addButton.Location = new Point(180, 80);
            this.addButton.Size = new Size(80, 23);
            this.addButton.Click += new EventHandler(this.addButton_Click);
            this.removeButton.Location = new Point(180, 110);
            this.removeButton.Size = new Size(80, 23);
            this.removeButton.Click += new EventHandler(this.removeButton_Click);

            this.selectedLabel.Location = new Point(268, 9);
            this.selectedLabel.Size = new Size(160, 16);
            this.selectedListBox.Location = new Point(268, 28);
            this.selectedListBox.Size = new Size(160, 220);
            this.selectedListBox.DoubleClick += new EventHandler(this.removeButton_Click);

            this.upButton.Location = new Point(436, 80);
            this.upButton.Size = new Size(80, 23);
            this.upButton.Click += new EventHandler(this.upButton_Click);
            this.downButton.Location = new Point(436, 110);
            this.downButton.Size = new Size(80, 23);
            this.downButton.Click += new EventHandler(this.downButton_Click);

            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(355, 260);
            this.okButton.Size = new Size(75, 23);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(441, 260);
            this.cancelButton.Size = new Size(75, 23);

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(528, 295);
            this.Controls.AddRange(new Control[] { this.availableLabel, this.availableListBox, this.addButton, this.removeButton,
                this.selectedLabel, this.selectedListBox, this.upButton, this.downButton, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
