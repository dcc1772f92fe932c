namespace Eltarel.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Helpers shared by the forms: profile keys, password hashes, number display, menu
    /// separators, COM release and error logging.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// True when the program runs, false while a designer hosts the form.
        /// </summary>
        public static bool Runtime
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Runtime; }
        }
        /// <summary>
        /// A control whose layout is kept in the user's profile.
        /// </summary>
        public interface IProfile
        {
            void ReadProfile(Dictionary<string, object> profiles);

            void WriteProfile(SerializedDictionary<string, object> profiles);
        }

        /// <summary>
        /// Profile key of a control property, e.g. a grid named "MyDataGridView" and
        /// "FrozenColumn" give "MyDataGridView.FrozenColumn".
        /// </summary>
        public static string ControlPropertyName(Control control, string propertyName)
        {
            return string.Format("{0}.{1}", control.Name, propertyName);
        }

        /// <summary>
        /// SHA-384 hash (48 bytes, the size of the binary(48) login and password parameters) of
        /// the text in UTF-16.
        /// </summary>
        public static byte[] GetHashPassword(string text)
        {
            using (var sha = SHA384.Create())
            {
                return sha.ComputeHash(Encoding.Unicode.GetBytes(text));
            }
        }

        /// <summary>
        /// Writes the exception, with its inner exceptions, to the trace log.
        /// </summary>
        public static void ExceptionLoging(Exception exception)
        {
            Trace.TraceError("{0}", exception);
        }

        /// <summary>
        /// A number as text without trailing zeros after the decimal separator, e.g. 12.500 gives
        /// "12.5" and 3.000 gives "3"; other values give their text, null and DBNull an empty
        /// string.
        /// </summary>
        public static string TrimNumber(object value)
        {
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }
            if (value is decimal || value is double || value is float)
            {
                return Convert.ToDecimal(value).ToString("0.############################", CultureInfo.CurrentCulture);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Clears the error text of the cells of the grid's current row.
        /// </summary>
        public static void ClearCellsErrorText(DataGridView dataGridView)
        {
            if (dataGridView.CurrentRow == null)
            {
                return;
            }
            foreach (DataGridViewCell cell in dataGridView.CurrentRow.Cells)
            {
                cell.ErrorText = string.Empty;
            }
        }

        /// <summary>
        /// Releases a COM object (Excel) and clears the reference.
        /// </summary>
        public static void ReleaseComObject(ref object comObject)
        {
            if (comObject != null && Marshal.IsComObject(comObject))
            {
                Marshal.FinalReleaseComObject(comObject);
            }
            comObject = null;
        }

        /// <summary>
        /// Hides the menu separators that would show first, last or next to another separator,
        /// and shows the others.
        /// </summary>
        public static void AdjustMenuSeparatorsVisibility(ToolStripItemCollection items)
        {
            ToolStripItem lastVisible = null;
            foreach (ToolStripItem item in items)
            {
                if (item is ToolStripSeparator)
                {
                    item.Visible = lastVisible != null && !(lastVisible is ToolStripSeparator);
                }
                if (item.Available || (item is ToolStripSeparator && item.Visible))
                {
                    lastVisible = item;
                }
            }
            if (lastVisible is ToolStripSeparator)
            {
                lastVisible.Visible = false;
            }
        }

        /// <summary>
        /// Shows the error result sets of a procedure in Excel: each table under the caption
        /// (when given) and its name, its column names, then its rows, one table below the other.
        /// </summary>
        public static void ExcelErrorsLog(DataSet errors, IWin32Window owner, object template, string caption)
        {
            var app = new Microsoft.Office.Interop.Excel.ApplicationClass();
            app.DisplayAlerts = false;
            var ws = (Microsoft.Office.Interop.Excel.Worksheet)app.Workbooks.Add(template).Worksheets[1];
            var row = 0;
            if (!string.IsNullOrEmpty(caption))
            {
                ws.get_Range("A1").get_Offset(row++, 0).Value2 = caption;
            }
            foreach (DataTable table in errors.Tables)
            {
                ws.get_Range("A1").get_Offset(row++, 0).Value2 = table.TableName;
                var values = new object[table.Rows.Count + 1, Math.Max(table.Columns.Count, 1)];
                for (var c = 0; c < table.Columns.Count; c++)
                {
                    values[0, c] = table.Columns[c].ColumnName;
                    for (var r = 0; r < table.Rows.Count; r++)
                    {
                        values[r + 1, c] = table.Rows[r][c] is DBNull ? null : table.Rows[r][c];
                    }
                }
                ws.get_Range("A1").get_Offset(row, 0).get_Resize(values.GetLength(0), values.GetLength(1)).Value2 = values;
                row += values.GetLength(0) + 1;
            }
            app.Visible = true;
        }
    }
}
