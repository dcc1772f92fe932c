namespace Eltarel.Common
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Filters a grid's rows: each condition (column, operator, value) is a node of the tree, its
    /// Tag the row filter expression; OK sets the grid's data view RowFilter to the conditions
    /// joined with AND (no condition clears the filter).
    /// </summary>
    public class FilterForm : Form
    {
        private static readonly string[] Operators = { "=", "<>", "<", "<=", ">", ">=", "LIKE" };

        private DataGridView _dataGridView;

        public FilterForm()
        {
            InitializeComponent();
            OperatorComboBox.Items.AddRange(Operators);
            OperatorComboBox.SelectedIndex = 0;
            AddButton.Click += AddButton_Click;
            RemoveButton.Click += RemoveButton_Click;
            OKButton.Click += OKButton_Click;
        }

        /// <summary>
        /// The grid to filter; setting it lists its bound columns and clears the conditions.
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
                ColumnComboBox.Items.Clear();
                foreach (var column in value.Columns.Cast<DataGridViewColumn>().Where(c => c.DataPropertyName != string.Empty).OrderBy(c => c.DisplayIndex))
                {
                    ColumnComboBox.Items.Add(new FilterColumn(column));
                }
                if (ColumnComboBox.Items.Count > 0)
                {
                    ColumnComboBox.SelectedIndex = 0;
                }
                WhereTreeView.Nodes.Clear();
            }
        }

        /// <summary>
        /// The conditions, kept by the caller between two grids; a new list on each read.
        /// </summary>
        public List<TreeNode> WhereNodes
        {
            get
            {
                return WhereTreeView.Nodes.Cast<TreeNode>().ToList();
            }
            set
            {
                WhereTreeView.Nodes.Clear();
                WhereTreeView.Nodes.AddRange(value.ToArray());
            }
        }

        /// <summary>
        /// The expression of one condition, e.g. [name] LIKE 'Ab%' or [count] &gt;= 3; text is
        /// quoted with its quotes doubled, dates go between #, numbers in invariant form.
        /// </summary>
        internal static string Expression(string dataPropertyName, Type dataType, string op, string value)
        {
            string literal;
            if (dataType == typeof(string) || dataType == typeof(char) || dataType == typeof(Guid))
            {
                literal = "'" + value.Replace("'", "''") + "'";
            }
            else if (dataType == typeof(DateTime))
            {
                literal = "#" + DateTime.Parse(value, CultureInfo.CurrentCulture).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            }
            else if (dataType == typeof(bool))
            {
                literal = bool.Parse(value).ToString();
            }
            else
            {
                literal = Convert.ToDecimal(value, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
            }
            return string.Format("[{0}] {1} {2}", dataPropertyName, op, literal);
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            var column = (FilterColumn)ColumnComboBox.SelectedItem;
            if (column == null)
            {
                return;
            }
            string op = (string)OperatorComboBox.SelectedItem;
            DataColumn dataColumn = _dataGridView.CurrencyManager().DataView().Table.Columns[column.Column.DataPropertyName];
            try
            {
                var node = new TreeNode(string.Format("{0} {1} {2}", column, op, ValueTextBox.Text));
                node.Tag = Expression(dataColumn.ColumnName, dataColumn.DataType, op, ValueTextBox.Text);
                WhereTreeView.Nodes.Add(node);
                MyErrorProvider.SetError(ValueTextBox, string.Empty);
            }
            catch (FormatException exception)
            {
                MyErrorProvider.SetError(ValueTextBox, exception.Message);
            }
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            if (WhereTreeView.SelectedNode != null)
            {
                WhereTreeView.Nodes.Remove(WhereTreeView.SelectedNode);
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            _dataGridView.CurrencyManager().DataView().RowFilter = string.Join(" AND ", WhereTreeView.Nodes.Cast<TreeNode>().Select(n => "(" + (string)n.Tag + ")"));
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ColumnComboBox = new ComboBox();
            this.OperatorComboBox = new ComboBox();
            this.ValueTextBox = new TextBox();
            this.AddButton = new Button();
            this.RemoveButton = new Button();
            this.WhereTreeView = new TreeView();
            this.OKButton = new Button();
            this.MyCancelButton = new Button();
            this.MyErrorProvider = new ErrorProvider(this.components);
            this.SuspendLayout();
            //
            // ColumnComboBox
            //
            this.ColumnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ColumnComboBox.Location = new System.Drawing.Point(12, 12);
            this.ColumnComboBox.Name = "ColumnComboBox";
            this.ColumnComboBox.Size = new System.Drawing.Size(140, 21);
            this.ColumnComboBox.TabIndex = 0;
            //
            // OperatorComboBox
            //
            this.OperatorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.OperatorComboBox.Location = new System.Drawing.Point(158, 12);
            this.OperatorComboBox.Name = "OperatorComboBox";
            this.OperatorComboBox.Size = new System.Drawing.Size(60, 21);
            this.OperatorComboBox.TabIndex = 1;
            //
            // ValueTextBox
            //
            this.ValueTextBox.Location = new System.Drawing.Point(224, 12);
            this.ValueTextBox.Name = "ValueTextBox";
            this.ValueTextBox.Size = new System.Drawing.Size(140, 20);
            this.ValueTextBox.TabIndex = 2;
            //
            // AddButton
            //
            this.AddButton.Location = new System.Drawing.Point(370, 11);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(75, 23);
            this.AddButton.TabIndex = 3;
            this.AddButton.Text = "Add";
            //
            // WhereTreeView
            //
            this.WhereTreeView.HideSelection = false;
            this.WhereTreeView.Location = new System.Drawing.Point(12, 40);
            this.WhereTreeView.Name = "WhereTreeView";
            this.WhereTreeView.Size = new System.Drawing.Size(352, 160);
            this.WhereTreeView.TabIndex = 4;
            //
            // RemoveButton
            //
            this.RemoveButton.Location = new System.Drawing.Point(370, 40);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(75, 23);
            this.RemoveButton.TabIndex = 5;
            this.RemoveButton.Text = "Remove";
            //
            // OKButton
            //
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(289, 210);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "OK";
            //
            // MyCancelButton
            //
            this.MyCancelButton.DialogResult = DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point(370, 210);
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.MyCancelButton.TabIndex = 7;
            this.MyCancelButton.Text = "Cancel";
            //
            // FilterForm
            //
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.MyCancelButton;
            this.ClientSize = new System.Drawing.Size(457, 245);
            this.Controls.Add(this.ColumnComboBox);
            this.Controls.Add(this.OperatorComboBox);
            this.Controls.Add(this.ValueTextBox);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.WhereTreeView);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.MyCancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Filter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        internal ComboBox ColumnComboBox;
        internal ComboBox OperatorComboBox;
        internal TextBox ValueTextBox;
        internal Button AddButton;
        internal Button RemoveButton;
        internal TreeView WhereTreeView;
        internal Button OKButton;
        internal Button MyCancelButton;
        internal ErrorProvider MyErrorProvider;

        /// <summary>
        /// A grid column shown by its header text.
        /// </summary>
        private sealed class FilterColumn
        {
            public FilterColumn(DataGridViewColumn column)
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
