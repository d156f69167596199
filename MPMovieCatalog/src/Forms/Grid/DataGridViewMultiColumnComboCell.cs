/*
 * Grid cell for the multi-column combo box. It names the editing control type the grid creates for
 * it. When editing starts it hands itself to that control, which then reaches the cell's columns
 * and its owning column. A cell may carry its own column list, and the control uses that list in
 * place of the column's list when it is not empty.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace MPMovieCatalog.Forms.Grid
{
    public class DataGridViewMultiColumnComboCell : DataGridViewComboBoxCell
    {
        #region Public Methods
        public List<DataGridViewMultiColumnComboColumn.Column> Columns
        {
            get
            {
                return m_columns;
            }
        }

        public override System.Type EditType
        {
            get 
            { 
                return typeof(DataGridViewMultiColumnComboEditingControl);
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            DataGridViewMultiColumnComboEditingControl control = DataGridView.EditingControl as DataGridViewMultiColumnComboEditingControl;
            // The back-reference must be set before the list opens or items are drawn, because the
            // control reads its columns and owning column through it.
            control.ownerCell = this;
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            if (System.Type.GetType("Mono.Runtime") == null)
            {
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }

            // Mono's combo box cell hands the shown text itself to the binding, not the matching item's value.
            foreach (object item in Items)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                // The first item whose DisplayMember value equals the shown text wins, and that
                // item's ValueMember value is returned.
                if (Equals(properties[DisplayMember].GetValue(item), formattedValue)) return properties[ValueMember].GetValue(item);
            }

            // Mono also parses an edit in which nothing was picked, as in an empty list: the cell keeps its value.
            return Value;
        }
        #endregion

        #region Columns Definition
        private List<DataGridViewMultiColumnComboColumn.Column> m_columns = new List<DataGridViewMultiColumnComboColumn.Column>();
        #endregion
    }
}
