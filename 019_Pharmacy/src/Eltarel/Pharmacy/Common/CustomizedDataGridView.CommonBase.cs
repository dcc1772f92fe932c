/*
 * Wraps a WinForms DataGridView: the constructor applies fixed grid settings, hooks the grid's
 * focus, row and mouse events, and hooks its nonpublic vertical scroll bar, which it finds by
 * reflection. Row entry, scrolling, and row additions and removals update two static status-bar
 * labels shared by every instance. Each label's Text at first use is kept as a format string and
 * then filled with the current row number or row count. ReadProfile and WriteProfile save and
 * restore column widths, display order and the frozen column under keys built from column names.
 * Both static labels must be assigned before any grid event fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace Eltarel.Common
{
    public class CustomizedDataGridView : global::Eltarel.Common.Common.IProfile
    {
        /// <summary>
        /// Shared by all instances. Whatever Text each label holds when first used becomes its
        /// composite format string.
        /// </summary>
        public static ToolStripStatusLabel RowCountToolStripStatusLabel;
        public static ToolStripStatusLabel RowNumberToolStripStatusLabel;

        private DataGridView _MyDataGridView;
        private ScrollBar _MyScrollBar;

        /// <summary>
        /// Filled once from the label's Text. The flag records that the capture happened, so later
        /// calls keep the original format instead of reading the already formatted text.
        /// </summary>
        private static string _rowNumberFormat;
        private static bool _rowNumberFormatInitialized;
        private static readonly object RowNumberFormatLock = new object();

        private static string _rowCountFormat;
        private static bool _rowCountFormatInitialized;
        private static readonly object RowCountFormatLock = new object();

        /// <summary>
        /// Detaching from the previous grid before attaching to the new one means reassignment
        /// leaves no handlers on the old grid and no duplicate subscriptions.
        /// </summary>
        private DataGridView MyDataGridView
        {
            get
            {
                return _MyDataGridView;
            }
            set
            {
                if (_MyDataGridView != null)
                {
                    _MyDataGridView.LostFocus -= MyDataGridView_LostFocus;
                    _MyDataGridView.RowsRemoved -= MyDataGridView_RowsRemoved;
                    _MyDataGridView.RowsAdded -= MyDataGridView_RowsAdded;
                    _MyDataGridView.RowEnter -= MyDataGridView_RowEnter;
                    _MyDataGridView.GotFocus -= MyDataGridView_GotFocus;
                    _MyDataGridView.CellMouseDown -= MyDataGridView_CellMouseDown;
                }
                _MyDataGridView = value;
                if (_MyDataGridView != null)
                {
                    _MyDataGridView.LostFocus += MyDataGridView_LostFocus;
                    _MyDataGridView.RowsRemoved += MyDataGridView_RowsRemoved;
                    _MyDataGridView.RowsAdded += MyDataGridView_RowsAdded;
                    _MyDataGridView.RowEnter += MyDataGridView_RowEnter;
                    _MyDataGridView.GotFocus += MyDataGridView_GotFocus;
                    _MyDataGridView.CellMouseDown += MyDataGridView_CellMouseDown;
                }
            }
        }

        /// <summary>
        /// Follows the same detach-then-attach pattern as MyDataGridView, so only the current
        /// scroll bar raises MyScrollBar_Scroll.
        /// </summary>
        private ScrollBar MyScrollBar
        {
            get
            {
                return _MyScrollBar;
            }
            set
            {
                if (_MyScrollBar != null)
                {
                    _MyScrollBar.Scroll -= MyScrollBar_Scroll;
                }
                _MyScrollBar = value;
                if (_MyScrollBar != null)
                {
                    _MyScrollBar.Scroll += MyScrollBar_Scroll;
                }
            }
        }

        internal CustomizedDataGridView(DataGridView dataGridView)
        {
            var dataGridViewCellStyle = new DataGridViewCellStyle();
            // Light grey is used as the alternating row background.
            dataGridViewCellStyle.BackColor = Color.FromArgb(224, 224, 224);

            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToOrderColumns = true;
            dataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            // With AutoGenerateColumns off, binding a data source adds no columns, so the grid's
            // columns must be defined elsewhere.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // StandardTab makes Tab move focus to the next control instead of to the next cell.
            dataGridView.StandardTab = true;

            MyDataGridView = dataGridView;
            PropertyInfo verticalScrollBarProperty = null;
            var gridType = MyDataGridView.GetType();
            // The scroll bar is not public on DataGridView, so reflection is used. If the lookup
            // returns null, MyScrollBar stays null and scroll events are not tracked.
            verticalScrollBarProperty = gridType.GetProperty("VerticalScrollBar", BindingFlags.NonPublic | BindingFlags.Instance);
            if (verticalScrollBarProperty != null)
            {
                MyScrollBar = (ScrollBar)verticalScrollBarProperty.GetValue(MyDataGridView, null);
            }
        }

        /// <summary>
        /// Builds a profile key. For example, a column named Price with "Width" gives
        /// "Price.Width".
        /// </summary>
        internal static string DataGridViewColumnPropertyName(DataGridViewColumn dgvc, string propertyName)
        {
            return string.Format("{0}.{1}", dgvc.Name, propertyName);
        }
                
        /// <summary>
        /// On right-click, the current cell moves to the clicked cell unless that cell is already
        /// current or selected, so an existing multi-selection survives. A click on a row header
        /// (ColumnIndex -1) selects that row instead.
        /// </summary>
        private void MyDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Right:
                    if (e.RowIndex != -1 && e.ColumnIndex != -1)
                    {
                        DataGridViewCell c = MyDataGridView[e.ColumnIndex, e.RowIndex];
                        if (MyDataGridView.CurrentCell != c && !c.Selected)
                        {
                            MyDataGridView.CurrentCell = c;
                        }
                    }
                    else if (e.ColumnIndex == -1 & e.RowIndex != -1)
                    {
                        DataGridViewRow r = MyDataGridView.Rows[e.RowIndex];
                        if (MyDataGridView.CurrentRow != r && !r.Selected)
                        {
                            if (MyDataGridView.CurrentCell != null)
                            {
                                // Keeps the current column but moves to the clicked row. This is
                                // skipped when there is no current cell.
                                MyDataGridView.CurrentCell = MyDataGridView[MyDataGridView.CurrentCell.ColumnIndex, e.RowIndex];
                            }
                            MyDataGridView.Rows[e.RowIndex].Selected = true;
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// The labels are shared, so they are hidden when this grid loses focus and shown again by
        /// ShowRowCount on GotFocus.
        /// </summary>
        private void MyDataGridView_LostFocus(object sender, EventArgs e)
        {
            RowNumberToolStripStatusLabel.Visible = false;
            RowCountToolStripStatusLabel.Visible = false;
        }
        private void MyDataGridView_GotFocus(object sender, EventArgs e)
        {
            ShowRowCount(MyDataGridView.RowCount);
        }
        /// <summary>
        /// Focusing the grid first triggers GotFocus, which shows the row count. While the thumb
        /// moves, the label shows the first visible row; at EndScroll it returns to the current
        /// row.
        /// </summary>
        private void MyScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (!MyDataGridView.Focused) 
            {
                MyDataGridView.Focus();
            }
            switch (e.Type)
            {
                case ScrollEventType.EndScroll:
                    ShowRowNumber(MyDataGridView.CurrentRow.Index); ;
                    break;
                default:
                    ShowRowNumber(MyDataGridView.FirstDisplayedScrollingRowIndex);
                    break;
            }
        }

        /// <summary>
        /// Widths are applied at once. Stored display indices only set an order: they are collected
        /// in a SortedList and reassigned as 0, 1, 2 and so on. For example, stored values 5, 2 and
        /// 9 become 1, 0 and 2. Two columns with the same stored index make SortedList.Add throw.
        /// Columns with no stored index are not renumbered.
        /// </summary>
        public void ReadProfile(Dictionary<string, object> profiles)
        {
            var columnQuery = new SortedList<int, DataGridViewColumn>();
            DataGridViewColumn column = null;
            string propertyName = string.Empty;
            foreach (DataGridViewColumn c in MyDataGridView.Columns)
            {
                column = c;
                propertyName = DataGridViewColumnPropertyName(column, "Width");
                if (profiles.ContainsKey(propertyName))
                    column.Width = Convert.ToInt32(profiles[propertyName]);

                propertyName = DataGridViewColumnPropertyName(column, "DisplayIndex");
                if (profiles.ContainsKey(propertyName))
                    columnQuery.Add(Convert.ToInt32(profiles[propertyName]), column);
            }

            int displayIndex = 0;
            string frozenColumnName = string.Empty;
            propertyName = global::Eltarel.Common.Common.ControlPropertyName(MyDataGridView, "FrozenColumn");
            if (profiles.ContainsKey(propertyName))
                frozenColumnName = Convert.ToString(profiles[propertyName]);

            foreach (var index in columnQuery.Keys)
            {
                column = columnQuery[index];
                column.DisplayIndex = displayIndex;
                displayIndex += 1;
                // Only the column whose name matches the saved FrozenColumn entry is marked
                // frozen.
                if (column.Name == frozenColumnName)
                    column.Frozen = true;
            }
        }
        /// <summary>
        /// Writes a Width and DisplayIndex entry for each column. Among frozen columns it records
        /// the one with the highest DisplayIndex, which is the column ReadProfile later marks
        /// frozen.
        /// </summary>
        public void WriteProfile(global::Eltarel.Common.SerializedDictionary<string, object> profiles)
        {
            DataGridViewColumn frozenColumn = null;
            foreach (DataGridViewColumn c in MyDataGridView.Columns)
            {
                profiles.Add(DataGridViewColumnPropertyName(c, "Width"), c.Width);
                profiles.Add(DataGridViewColumnPropertyName(c, "DisplayIndex"), c.DisplayIndex);
                if (c.Frozen)
                {
                    if (frozenColumn == null)
                    {
                        frozenColumn = c;
                    }
                    else if (c.DisplayIndex > frozenColumn.DisplayIndex)
                    {
                        frozenColumn = c;
                    }
                }
            }

            if (frozenColumn != null)
                profiles.Add(global::Eltarel.Common.Common.ControlPropertyName(MyDataGridView, "FrozenColumn"), frozenColumn.Name);
        }

        /// <summary>
        /// e.RowIndex is zero-based; ShowRowNumber adds one before displaying it.
        /// </summary>
        private void MyDataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            ShowRowNumber(e.RowIndex);
        }

        /// <summary>
        /// The lock guards only the one-time capture of the format. If the label first read "Row
        /// {0}", index 4 would display "Row 5".
        /// </summary>
        private static void ShowRowNumber(int index)
        {
            lock (RowNumberFormatLock)
            {
                if (!_rowNumberFormatInitialized)
                {
                    _rowNumberFormatInitialized = true;
                    _rowNumberFormat = RowNumberToolStripStatusLabel.Text;
                }
            }
            RowNumberToolStripStatusLabel.Text = string.Format(_rowNumberFormat, index + 1);
        }
        /// <summary>
        /// Same one-time format capture as ShowRowNumber. The count label is always made visible,
        /// while the row-number label is hidden when the count is 0, since no row is then current.
        /// </summary>
        private static void ShowRowCount(int count)
        {
            lock (RowCountFormatLock)
            {
                if (!_rowCountFormatInitialized)
                {
                    _rowCountFormatInitialized = true;
                    _rowCountFormat = RowCountToolStripStatusLabel.Text;
                }
            }
            RowCountToolStripStatusLabel.Text = string.Format(_rowCountFormat, count);
            if (!RowCountToolStripStatusLabel.Visible) 
            {
                RowCountToolStripStatusLabel.Visible = true;
            }
            RowNumberToolStripStatusLabel.Visible = count != 0;
        }

        /// <summary>
        /// Called after rows are added; recounts from RowCount rather than using the event's count.
        /// </summary>
        private void MyDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            ShowRowCount(MyDataGridView.RowCount);
        }

        /// <summary>
        /// Called after rows are removed; recounts from RowCount, so a count of 0 hides the
        /// row-number label.
        /// </summary>
        private void MyDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            ShowRowCount(MyDataGridView.RowCount);
        }
    }
}
