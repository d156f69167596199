using System.Drawing;
using System.Windows.Forms;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Forms
{
    /// <summary>
    /// Opened from "Manage filters...", which the main window keeps hidden: a plain dialog that
    /// only closes.
    /// </summary>
    public class FilterForm : Form
    {
        public FilterForm()
        {
            Button closeButton = new Button();
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new Point(205, 120);
            closeButton.Text = ResourceUtils.GetString("common", 5);
            this.CancelButton = closeButton;
            this.ClientSize = new Size(292, 155);
            this.Controls.Add(closeButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = ResourceUtils.GetString("main", 26);
        }
    }
}
