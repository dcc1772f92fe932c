namespace Eltarel.Common
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Extension methods of the forms: message text and commands run on a connection opened for
    /// the call.
    /// </summary>
    public static class ExtensionsCommon
    {
        /// <summary>
        /// The message text in the current culture, with the arguments put in its {0}, {1}...
        /// slots. The texts are kept in plain words, so the text itself is used.
        /// </summary>
        public static string Localizable(this string text, params object[] args)
        {
            if (text == null || args == null || args.Length == 0)
            {
                return text;
            }
            return string.Format(CultureInfo.CurrentCulture, text, args);
        }

        /// <summary>
        /// Runs the command; with openConnection the connection is opened for the call and closed
        /// again if it was closed.
        /// </summary>
        public static int MyExecuteNonQuery(this SqlCommand command, bool openConnection = false)
        {
            if (!openConnection)
            {
                return command.ExecuteNonQuery();
            }
            using (OpenConnectionModule.MyOpen(command.Connection))
            {
                return command.ExecuteNonQuery();
            }
        }

        public static IDataReader MyExecuteReader(this SqlCommand command, CommandBehavior behavior)
        {
            return command.ExecuteReader(behavior);
        }

        /// <summary>
        /// The currency manager that binds the grid to its data source and member.
        /// </summary>
        public static CurrencyManager CurrencyManager(this DataGridView dataGridView)
        {
            return (CurrencyManager)dataGridView.BindingContext[dataGridView.DataSource, dataGridView.DataMember];
        }

        /// <summary>
        /// The data view that the currency manager walks.
        /// </summary>
        public static DataView DataView(this CurrencyManager currencyManager)
        {
            return (DataView)currencyManager.List;
        }

        /// <summary>
        /// The current row of the currency manager, null when it has no position.
        /// </summary>
        public static DataRowView DataRowView(this CurrencyManager currencyManager)
        {
            return currencyManager.Position < 0 ? null : currencyManager.Current as DataRowView;
        }

        /// <summary>
        /// The data row a grid row shows, null for the new row.
        /// </summary>
        public static DataRowView DataRowView(this DataGridViewRow row)
        {
            return row.DataBoundItem as DataRowView;
        }

        /// <summary>
        /// The row of the view whose primary key columns hold the given values, or null.
        /// </summary>
        public static DataRowView DataRowView(this DataView dataView, Dictionary<string, object> keyValues)
        {
            foreach (DataRowView rowView in dataView)
            {
                if (keyValues.All(pair => Equals(rowView[pair.Key], pair.Value)))
                {
                    return rowView;
                }
            }
            return null;
        }

        /// <summary>
        /// The primary key values of the row, by column name.
        /// </summary>
        public static Dictionary<string, object> KeyValues(this DataRowView rowView)
        {
            return rowView.Row.Table.PrimaryKey.ToDictionary(column => column.ColumnName, column => rowView[column.ColumnName]);
        }

        /// <summary>
        /// Makes the grid row that shows the data row current, keeping the current column.
        /// </summary>
        public static void SetDataRowView(this DataGridView dataGridView, DataRowView rowView)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (row.DataBoundItem == rowView)
                {
                    int columnIndex = dataGridView.CurrentCell != null ? dataGridView.CurrentCell.ColumnIndex : dataGridView.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index;
                    dataGridView.CurrentCell = row.Cells[columnIndex];
                    return;
                }
            }
        }

        /// <summary>
        /// Moves the current cell to the column in the current row; -1 leaves it.
        /// </summary>
        public static void SetCurrentColumn(this DataGridView dataGridView, int columnIndex)
        {
            if (columnIndex >= 0 && dataGridView.CurrentRow != null)
            {
                dataGridView.CurrentCell = dataGridView.CurrentRow.Cells[columnIndex];
            }
        }

        /// <summary>
        /// The form the control stands on.
        /// </summary>
        public static Form ParentForm(this Control control)
        {
            return control.FindForm();
        }

        /// <summary>
        /// Fills the data set through the adapter; returns the number of rows.
        /// </summary>
        public static int MyFill(this SqlDataAdapter adapter, DataSet dataSet)
        {
            return adapter.Fill(dataSet);
        }

        /// <summary>
        /// Saves the changed rows of the table through the adapter.
        /// </summary>
        public static int MyUpdate(this SqlDataAdapter adapter, DataTable table)
        {
            return adapter.Update(table);
        }

        /// <summary>
        /// Saves the given rows through the adapter.
        /// </summary>
        public static int MyUpdate(this SqlDataAdapter adapter, DataRow[] rows)
        {
            return adapter.Update(rows);
        }
    }
}
