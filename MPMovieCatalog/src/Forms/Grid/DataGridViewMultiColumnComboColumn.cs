/*
 * Combo box grid column whose drop-down shows several columns for each item. Its Columns list
 * describes those columns and serves every cell that has no list of its own. New cells are made
 * from the multi-column cell template.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace MPMovieCatalog.Forms.Grid
{
    public class DataGridViewMultiColumnComboColumn : DataGridViewComboBoxColumn
    {
        #region Public Methods
        public List<Column> Columns
        {
            get
            {
                return m_columns;
            }
        }
        #endregion

        #region Constructors
        public DataGridViewMultiColumnComboColumn()
        {
            CellTemplate = new DataGridViewMultiColumnComboCell();
        }
        #endregion

        #region Columns Definition
        public class Column
        {
            #region Properties
            public string DisplayMember { get; set; }
            public int Width { get; set; }
            public int MaxWidth { get; set; }
            #endregion

            #region Constructors
            /// <summary>
            /// Defaults: an empty DisplayMember shows the item's own ToString text, a width of 1
            /// asks the editing control to measure the widest text, and int.MaxValue puts no cap on
            /// the width.
            /// </summary>
            public Column() : this(string.Empty)
            {
            }

            public Column(string displayMember) : this(displayMember, 1)
            {
            }

            public Column(string displayMember, int width) : this(displayMember, width, int.MaxValue)
            {
            }

            public Column(string displayMember, int width, int maxWidth)
            {
                DisplayMember = displayMember;
                Width = width;
                MaxWidth = maxWidth;
            }
            #endregion
        }
        #endregion

        #region Columns Definition
        private List<Column> m_columns = new List<Column>();
        #endregion
    }
}
