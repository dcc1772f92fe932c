namespace Eltarel.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Sorts a grid's rows: the checked columns, in the order shown, become the sort of the grid's
    /// data view, ascending or all descending.
    /// </summary>
    public class SortForm : Form
    {
        private DataGridView _dataGridView;

        public SortForm()
        {
            InitializeComponent();
            OKButton.Click += OKButton_Click;
        }

        /// <summary>
        /// The grid to sort; setting it lists its bound columns in display order, checking those of
        /// the current sort.
        /// </summary>
        public DataGridView DataGridView
        {
            get
            {
                return _dataGridView;
            }
            set
            {
                _dataGridView = value;
                SortColumnsCheckedListBox.Items.Clear();
                string sort = value.CurrencyManager().DataView().Sort;
                DescendingCheckBox.Checked = sort.EndsWith(" DESC", StringComparison.OrdinalIgnoreCase);
                foreach (var column in value.Columns.Cast<DataGridViewColumn>().Where(c => c.DataPropertyName != string.Empty).OrderBy(c => c.DisplayIndex))
                {
                    bool sorted = sort.Contains("[" + column.DataPropertyName + "]");
                    SortColumnsCheckedListBox.Items.Add(new SortColumn(column), sorted);
                }
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            string direction = DescendingCheckBox.Checked ? " DESC" : " ASC";
            var parts = new List<string>();
            foreach (SortColumn item in SortColumnsCheckedListBox.CheckedItems)
            {
                parts.Add("[" + item.Column.DataPropertyName + "]" + direction);
            }
            _dataGridView.CurrencyManager().DataView().Sort = string.Join(", ", parts);
        }

        private void InitializeComponent()
        {
            this.SortColumnsCheckedListBox = new CheckedListBox();
            this.DescendingCheckBox = new CheckBox();
            this.OKButton = new Button();
            this.MyCancelButton = new Button();
            this.SuspendLayout();
            //
            // SortColumnsCheckedListBox
            //
            this.SortColumnsCheckedListBox.CheckOnClick = true;
            this.SortColumnsCheckedListBox.Location = new System.Drawing.Point(12, 12);
            this.SortColumnsCheckedListBox.Name = "SortColumnsCheckedListBox";
            this.SortColumnsCheckedListBox.Size = new System.Drawing.Size(260, 184);
            this.SortColumnsCheckedListBox.TabIndex = 0;
            //
            // DescendingCheckBox
            //
            this.DescendingCheckBox.AutoSize = true;
            this.DescendingCheckBox.Location = new System.Drawing.Point(12, 204);
            this.DescendingCheckBox.Name = "DescendingCheckBox";
            this.DescendingCheckBox.TabIndex = 1;
            this.DescendingCheckBox.Text = "Descending";
            //
            // OKButton
            //
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(116, 230);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            //
            // MyCancelButton
            //
            this.MyCancelButton.DialogResult = DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point(197, 230);
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.MyCancelButton.TabIndex = 3;
            this.MyCancelButton.Text = "Cancel";
            //
            // SortForm
            //
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.MyCancelButton;
            this.ClientSize = new System.Drawing.Size(284, 265);
            this.Controls.Add(this.SortColumnsCheckedListBox);
            this.Controls.Add(this.DescendingCheckBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.MyCancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SortForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Sort";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal CheckedListBox SortColumnsCheckedListBox;
        internal CheckBox DescendingCheckBox;
        internal Button OKButton;
        internal Button MyCancelButton;

        /// <summary>
        /// A grid column shown by its header text.
        /// </summary>
        private sealed class SortColumn
        {
            public SortColumn(DataGridViewColumn column)
            {
                Column = column;
            }

            public DataGridViewColumn Column { get; private set; }

            public override string ToString()
            {
                return Column.HeaderText;
            }
        }
    }
}
