/*
 * Combo box editor that draws each item of the opened list as side-by-side columns, with gray
 * lines between them. Its column list comes from the owner cell, or from the owning column when
 * the cell's list is empty. Each column's text is read from the item by reflection. Each column's
 * width is either fixed or measured over all items. Opening the list sets the owning column's
 * DropDownWidth to the sum of those widths plus the separators.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace MPMovieCatalog.Forms.Grid
{
    public class DataGridViewMultiColumnComboEditingControl : DataGridViewComboBoxEditingControl
    {
        #region Constructors
        public DataGridViewMultiColumnComboEditingControl()
        {
            // Owner drawing is what makes OnDrawItem run, and the list style lets the user only
            // pick an existing item.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
        #endregion

        #region Events
        protected override void OnDropDown(EventArgs e)
        {
            // An empty list leaves the width as it is.
            if (Items != null && Items.Count > 0)
            {
                List<DataGridViewMultiColumnComboColumn.Column> columns = GetColumns();

                // Columns of 120 and 80 pixels give 120 + 80 + one 1-pixel separator = 201. A
                // total of 0 becomes 1, because a drop-down width must be at least 1.
                int totalWidth = 0;

                foreach (DataGridViewMultiColumnComboColumn.Column column in columns)
                {
                    totalWidth += GetColumnWidth(column);
                }

                ((DataGridViewMultiColumnComboColumn)ownerCell.OwningColumn).DropDownWidth = totalWidth > 0 ? totalWidth + ((columns.Count - 1) * borderWidth) : 1;
            }

            base.OnDropDown(e);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            // Mono's editing control does not tell its grid of a pick, so the pick is committed here.
            if (Type.GetType("Mono.Runtime") != null) EditingControlDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle rectangle = e.Bounds;

            // With no item to draw (index -1), nothing is painted at all.
            if (e.Index > -1)
            {
                object itemObject = Items[e.Index];

                if (itemObject != null)
                {
                    // Shared brushes, which are not to be disposed.
                    Brush background = Brushes.White;
                    Brush foreground = SystemBrushes.ControlText;
                    Brush selectedBackground = SystemBrushes.Highlight;
                    Brush selectedForeground = SystemBrushes.HighlightText;

                    e.Graphics.FillRectangle(background, rectangle);

                    if (DroppedDown)
                    {
                        // Columns are drawn only in the open list, and not for the row whose top
                        // equals Margin.Top; every other case falls through to the single-text
                        // drawing at the end.
                        if (Margin.Top != rectangle.Top)
                        {
                            // Layout from a left edge of 0 with widths 100 and 50: the first text
                            // spans 0 to 100, the separator is drawn at x 100, and the second text
                            // starts at 101.
                            int currentXPosition = rectangle.Left;
                            // Turns true after the first column, so separators are drawn only
                            // between columns.
                            bool pastFirstColumn = false;

                            foreach (DataGridViewMultiColumnComboColumn.Column column in GetColumns())
                            {
                                string columnValue = GetColumnValue(column, itemObject);

                                if (pastFirstColumn)
                                {
                                    // currentXPosition already includes rectangle.Left.
                                    using (Pen border = new Pen(borderColor, borderWidth)) e.Graphics.DrawLine(border, currentXPosition, rectangle.Top, currentXPosition, rectangle.Bottom);
                                    currentXPosition += borderWidth;
                                }
                                else
                                {
                                    pastFirstColumn = true;
                                }

                                int columnWidth = GetColumnWidth(column);

                                Rectangle textRectangle = new Rectangle(currentXPosition, rectangle.Y, columnWidth, rectangle.Height);

                                // Selection is filled column by column, so the separator lines
                                // stay on the plain background.
                                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                                {
                                    e.Graphics.FillRectangle(selectedBackground, textRectangle);
                                    e.Graphics.DrawString(columnValue, e.Font, selectedForeground, textRectangle);
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(background, textRectangle);
                                    e.Graphics.DrawString(columnValue, e.Font, foreground, textRectangle);
                                }

                                currentXPosition += columnWidth;
                            }

                            // Returning skips the single-text drawing below, which would write
                            // over the columns.
                            return;
                        }
                    }

                    // Shows the item's text as the combo box formats it, in the normal colour even
                    // when the item is selected.
                    e.Graphics.DrawString(GetItemText(Items[e.Index]), e.Font, foreground, rectangle);
                }
            }
        }
        #endregion

        #region Private Methods
        private List<DataGridViewMultiColumnComboColumn.Column> GetColumns()
        {
            // The cell's own non-empty list wins. Otherwise the owning column's list is used,
            // which assumes the owning column is a DataGridViewMultiColumnComboColumn.
            List<DataGridViewMultiColumnComboColumn.Column> columns = ownerCell.Columns;

            if (columns == null || columns.Count == 0)
            {
                columns = ((DataGridViewMultiColumnComboColumn)ownerCell.OwningColumn).Columns;
            }

            return columns;
        }

        private string GetColumnValue(DataGridViewMultiColumnComboColumn.Column column, object obj)
        {
            if (obj != null)
            {
                object result = obj;

                // With an empty DisplayMember the item itself is converted, so its ToString text
                // is shown.
                if (!string.IsNullOrEmpty(column.DisplayMember))
                {
                    Type objectType = obj.GetType();
                    BindingFlags bindingFlags = BindingFlags.GetProperty;
                    // GetMember finds public members only. The first match decides whether the
                    // name is read as a field, called as a method or read as a property; when
                    // nothing matches, the property read is used.
                    MemberInfo[] memberInfo = objectType.GetMember(column.DisplayMember);

                    if (memberInfo != null && memberInfo.Length > 0)
                    {
                        MemberTypes memberType = memberInfo[0].MemberType;

                        switch (memberType)
                        {
                            case MemberTypes.Field:
                                bindingFlags = BindingFlags.GetField;
                                break;
                            case MemberTypes.Method:
                                bindingFlags = BindingFlags.InvokeMethod;
                                break;
                            case MemberTypes.Property:
                                bindingFlags = BindingFlags.GetProperty;
                                break;
                        }
                    }

                    // This throws when the member does not exist or the method needs arguments. A
                    // null member value gives an empty string below.
                    result = objectType.InvokeMember(column.DisplayMember, bindingFlags, null, obj, null);
                }

                return Convert.ToString(result);
            }
            else
            {
                return string.Empty;
            }
        }

        private int GetColumnWidth(DataGridViewMultiColumnComboColumn.Column column)
        {
            int columnWidth = column.Width;

            // A width of 1 means measure: this column's widest text over all items, plus 1 pixel.
            // Texts of 57 and 92 pixels give 93. Any other width is used as given.
            if (columnWidth == 1)
            {
                System.Drawing.Graphics graphics = CreateGraphics();

                try
                {
                    foreach (object item in Items)
                    {
                        System.Drawing.Size size = graphics.MeasureString(GetColumnValue(column, item), Font).ToSize();
                        columnWidth = Math.Max(columnWidth, size.Width + 1);
                    }
                }
                finally
                {
                    // CreateGraphics returns a new object that the caller must dispose.
                    graphics.Dispose();
                }
            }

            // The cap applies to measured and fixed widths alike.
            return Math.Min(columnWidth, column.MaxWidth);
        }
        #endregion

        #region Fields
        /// <summary>
        /// Set by the cell's InitializeEditingControl, which must happen before the list is opened
        /// or drawn.
        /// </summary>
        public DataGridViewMultiColumnComboCell ownerCell;
        /// <summary>
        /// Serves both as the separator pen width and as the spacing added between columns, both
        /// here and in the drop-down width sum.
        /// </summary>
        private int borderWidth = 1;
        private System.Drawing.Color borderColor = System.Drawing.Color.Gray;
        #endregion
    }
}
