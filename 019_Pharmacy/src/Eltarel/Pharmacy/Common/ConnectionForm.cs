/*
 * Base form for the pharmacy screens. It owns a SQL connection, removes controls the signed-in
 * worker may not use, and offers a role-editing mode. OnAfterInitializeComponent asks the
 * dbo.GetForbids procedure for the names forbidden to the worker on this form and passes them to
 * the IterateRolesItems overloads, which remove or replace matching menu items, grid columns,
 * buttons and text boxes. With the static RoleMode on, the same overloads get no name set and
 * instead hook Ctrl+left-click handlers, recording each hooked object with its form in the shared
 * RoledControls map; a click then opens one shared RolesForm for that form and item, and closing a
 * form unhooks its entries. On each Closed-to-Open change of the connection, a session temp table
 * is seeded with the worker id.
 */
namespace Eltarel.Pharmacy.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using global::Eltarel.Common;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System.Data.SqlClient;

    [DesignerGenerated()]
    public class ConnectionForm : global::Eltarel.Common.ConnectionForm
    {
        /// <summary>
        /// Signature for handlers that may set e.Cancel to stop ProcessCmdKey from handling the key
        /// further; msg is passed by reference so a handler can change the message.
        /// </summary>
        public delegate void BeforeProcessCmdKeyEventHandler(ref Message msg, Keys keyData, CancelEventArgs e);

        public event BeforeProcessCmdKeyEventHandler BeforeProcessCmdKey
        {
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            add
            {
                this.BeforeProcessCmdKeyEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            remove
            {
                this.BeforeProcessCmdKeyEvent -= value;
            }
        }

        protected override SqlConnection SqlConnection
        {
            [DebuggerNonUserCode()]
            get
            {
                return base.SqlConnection;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                // A new delegate for the same instance method compares equal to the one added
                // earlier, so -= removes the earlier subscription and the handler follows
                // whichever connection is current.
                var handler = new System.Data.StateChangeEventHandler(this.SqlConnection_StateChange);
                if ((this.SqlConnection != null))
                {
                    this.SqlConnection.StateChange -= handler;
                }
                base.SqlConnection = value;
                if ((this.SqlConnection != null))
                {
                    this.SqlConnection.StateChange += handler;
                }
            }
        }

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            GetForbidsSqlCommand = new SqlCommand();
            this.SuspendLayout();
            // 
            // SqlConnection
            // 
            SqlConnection.ConnectionString = My.MySettings.Default.MyConnectionString;
            // 
            // selectProfileSqlCommand
            // 
            SelectProfileSqlCommand.CommandTimeout = 120;
            // 
            // getForbidsSqlCommand
            // 
            this.GetForbidsSqlCommand.CommandText = "dbo.GetForbids";
            this.GetForbidsSqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.GetForbidsSqlCommand.Connection = this.SqlConnection;
            this.GetForbidsSqlCommand.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@workerId", System.Data.SqlDbType.TinyInt, 1),
            new System.Data.SqlClient.SqlParameter("@form", System.Data.SqlDbType.VarChar, 2147483647)});
            // 
            // ConnectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "ConnectionForm";
            this.Text = "Connection Form";
            this.ResumeLayout(false);
        }

        internal virtual SqlCommand GetForbidsSqlCommand
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._GetForbidsSqlCommand;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
            set
            {
                this._GetForbidsSqlCommand = value;
            }
        }

        private IContainer components;
        [AccessedThroughProperty("GetForbidsSqlCommand")]
        private SqlCommand _GetForbidsSqlCommand;

        /// <summary>
        /// Backing value of RoleMode, shared by all forms.
        /// </summary>
        private static bool MyRoleMode = false;
        /// <summary>
        /// Maps each hooked menu item, button, text box or grid to the form whose IterateRolesItems
        /// hooked it; clicks look up the owner here, and turning RoleMode off or closing a form
        /// unhooks and removes entries.
        /// </summary>
        private static Dictionary<object, ConnectionForm> RoledControls = new Dictionary<object, ConnectionForm>();
        /// <summary>
        /// Text of the roles window's name status label as first read, kept as a format template
        /// with {0} because the label itself is overwritten with formatted text on each use.
        /// </summary>
        private static string _ToolStripMenuItemText;
        /// <summary>
        /// The same kind of template for the form status label.
        /// </summary>
        private static string _FormText;
        /// <summary>
        /// One roles window reused across clicks, created on the first click.
        /// </summary>
        private static RolesForm _RolesForm;
        /// <summary>
        /// Backing delegate of BeforeProcessCmdKey; null while no handler is attached.
        /// </summary>
        private BeforeProcessCmdKeyEventHandler BeforeProcessCmdKeyEvent;


       
        /// <summary>
        /// Grids passed here are wrapped in the pharmacy-level CustomizedDataGridView.
        /// </summary>
        protected override object SetCustomizedControl(DataGridView dgv)
        {
            return new CustomizedDataGridView(dgv);
        }

        /// <summary>
        /// Logs a server info message together with the form name through the common exception
        /// logger; throwing and catching locally turns the text into an Exception carrying a stack
        /// trace.
        /// </summary>
        private void SqlConnection_InfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            try
            {
                throw new Exception(string.Format("Form Name: {0}", this.Name + "\r\n" + e.Message));
            }
            catch (Exception exp)
            {
                global::Eltarel.Common.Common.ExceptionLoging(exp);
            }
        }

        /// <summary>
        /// Turning this on hooks every item under MainForm, so FrameForm.MainForm must exist then.
        /// Turning it off unhooks every recorded item and empties the map.
        /// </summary>
        public static bool RoleMode
        {
            get
            {
                return MyRoleMode;
            }
            set
            {
                MyRoleMode = value;
                if (value)
                {
                    // The map is emptied before walking the main window because Dictionary.Add,
                    // used when hooking buttons, text boxes and grids, throws on a key already
                    // present.
                    RoledControls.Clear();
                    FrameForm.MainForm.IterateRolesItems(FrameForm.MainForm.Controls, null);

                }
                else
                {
                    // Each recorded handler is detached before the map is emptied, so no control
                    // keeps opening the roles window after role mode ends.
                    foreach (var item in RoledControls.Keys)
                    {
                        RemoveRoleHandler(item);
                    }
                    RoledControls.Clear();
                }
            }
        }

        /// <summary>
        /// Only entries owned by this form are dropped, so hooked controls of other open forms stay
        /// active; keys are queued and removed after the loop because a Dictionary cannot change
        /// while it is enumerated.
        /// </summary>
        private void ConnectionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            if ((RoledControls.Count > 0))
            {
                var queue = new Queue<object>();
                foreach (var pair in RoledControls)
                {
                    if ((object)pair.Value == this)
                    {
                        RemoveRoleHandler(pair.Key);
                        queue.Enqueue(pair.Key);
                    }
                }
                while (queue.Count > 0)
                {
                    RoledControls.Remove(queue.Dequeue());
                }
            }
        }

        /// <summary>
        /// A form opened while role mode is already on gets its own controls hooked when it loads,
        /// with itself as owner.
        /// </summary>
        private void ConnectionForm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            if (MyRoleMode)
            {
                IterateRolesItems(Controls, null);
            }
        }

        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog ends its modal loop, so a form with
        /// this Load handler closes at once with Cancel; hiding it first keeps it from being seen.
        /// </summary>
        private void DummyForm_Load(object sender, EventArgs e)
        {
            var modalForm = (Form)sender;
            modalForm.Hide();
            modalForm.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Hook for derived forms, called only after at least one forbidden name came back for this
        /// form.
        /// </summary>
        protected virtual void AfterIterateRolesItem()
        {
        }

        /// <summary>
        /// Walks a control tree and dispatches each control by type. With forbidedItems null (role
        /// mode) it hooks click handlers; with a set it removes items named in it. Each matched
        /// name leaves the set, so of several items sharing a name only the first met is affected:
        /// two buttons named "saveButton" with {"saveButton"} lose only the first.
        /// </summary>
        private void IterateRolesItems(Control.ControlCollection controls, HashSet<string> forbidedItems)
        {

            // The children are copied to an array first because the button and text-box overloads
            // remove controls from their parent's collection during the walk.
            foreach (Control item in controls.Cast<Control>().ToArray())
            {

                if (item is MenuStrip)
                {
                    IterateRolesItems(((MenuStrip)item).Items, forbidedItems);
                }

                if (item is DataGridView)
                {
                    IterateRolesItems((DataGridView)item, forbidedItems);
                }

                if (item is Button)
                {
                    IterateRolesItems((Button)item, forbidedItems);
                }

                if (item is TextBox)
                {
                    IterateRolesItems((TextBox)item, forbidedItems);
                }

                // A nested MDIChildForm walks its own subtree on its own instance, so its items
                // are recorded with that form as owner; continue keeps the subtree from being
                // walked a second time.
                if (item is MDIChildForm)
                {
                    ((MDIChildForm)item).IterateRolesItems(item.Controls, forbidedItems);
                    continue;
                }
                // Other controls, including a MenuStrip or grid after its own handling, are
                // searched for nested children.
                IterateRolesItems(item.Controls, forbidedItems);
            }
        }

        private void IterateRolesItems(DataGridView dgv, HashSet<string> forbidedItems)
        {

            // The grid's context menu items are handled before the grid itself, in either mode.
            if ((dgv.ContextMenuStrip != null))
            {
                IterateRolesItems(dgv.ContextMenuStrip.Items, forbidedItems);
            }
            // In role mode the whole grid is hooked once; the clicked column is found later from
            // the header cell.
            if ((forbidedItems == null))
            {
                dgv.CellMouseDown += Role_CellMouseDown;
                RoledControls.Add(dgv, this);
                return;
            }
            // Forbidden columns are queued and removed after the loop, since removing from Columns
            // during foreach would break the enumeration.
            var naRights = new Queue<DataGridViewColumn>();
            foreach (DataGridViewColumn item in dgv.Columns)
            {
                if (forbidedItems.Contains(item.Name))
                {
                    naRights.Enqueue(item);
                    forbidedItems.Remove(item.Name);
                }
            }
            while (naRights.Count > 0)
            {
                dgv.Columns.Remove(naRights.Dequeue());
            }
        }

        /// <summary>
        /// Only ToolStripMenuItem entries are looked at; separators and other item kinds are left
        /// as they are.
        /// </summary>
        private void IterateRolesItems(ToolStripItemCollection tsic, HashSet<string> forbidedItems)
        {
            var naRights = new Queue<ToolStripMenuItem>();
            foreach (ToolStripItem item in tsic)
            {
                if (item is ToolStripMenuItem)
                {
                    var tsmi = (ToolStripMenuItem)item;
                    // The active MDI child's EditToolStripMenuItem is skipped in both modes, so it
                    // is never hooked or removed and its drop-down items are not visited.
                    if ((FrameForm.MainForm != null)
                            && (FrameForm.MainForm.ActiveMdiChild != null)
                            && (object)tsmi == ((MDIChildForm)FrameForm.MainForm.ActiveMdiChild).EditToolStripMenuItem)
                    {
                        continue;
                    }
                    if (forbidedItems == null)
                    {
                        // Unlike the other overloads, menu items are checked before adding, so an
                        // item reached twice is hooked once and Add does not throw.
                        if (!RoledControls.ContainsKey(tsmi))
                        {
                            tsmi.MouseDown += Role_MouseDown;
                            RoledControls.Add(tsmi, this);
                        }
                    }
                    else
                    {
                        if (forbidedItems.Contains(tsmi.Name))
                        {
                            naRights.Enqueue(tsmi);
                            forbidedItems.Remove(tsmi.Name);
                            // A removed item's drop-down is not visited, since the whole branch
                            // goes with it.
                            continue;
                        }
                    }
                    IterateRolesItems(tsmi.DropDownItems, forbidedItems);
                }
            }
            // Only when something was removed does the common helper adjust the separators around
            // the gaps.
            if (naRights.Count > 0)
            {
                while (naRights.Count > 0)
                {
                    tsic.Remove(naRights.Dequeue());
                }
                global::Eltarel.Common.Common.AdjustMenuSeparatorsVisibility(tsic);
            }
        }

        /// <summary>
        /// Hooked in role mode, or taken off its parent when its name is forbidden.
        /// </summary>
        private void IterateRolesItems(Button button, HashSet<string> forbidedItems)
        {

            if ((forbidedItems == null))
            {
                button.MouseDown += Role_MouseDown;
                RoledControls.Add(button, this);
                return;
            }
            if ((forbidedItems.Contains(button.Name)))
            {
                button.Parent.Controls.Remove(
                  button);
                forbidedItems.Remove(button.Name);
            }
        }

        private void IterateRolesItems(TextBox textBox, HashSet<string> forbidedItems)
        {
            if ((forbidedItems == null))
            {
                textBox.MouseDown += Role_MouseDown;
                RoledControls.Add(textBox, this);
                return;
            }
            // A forbidden text box is replaced by an empty, disabled box with the same location,
            // size and tab settings, so the layout keeps its shape while the value is no longer
            // shown.
            if ((forbidedItems.Contains(textBox.Name)))
            {
                Control parent;

                var toBeReplace = new TextBox();
                toBeReplace.Location = textBox.Location;
                toBeReplace.Size = textBox.Size;
                toBeReplace.TabStop = textBox.TabStop;
                toBeReplace.TabIndex = textBox.TabIndex;
                toBeReplace.Enabled = false;
                parent = textBox.Parent;
                parent.Controls.Remove(
               textBox);
                parent.Controls.Add(toBeReplace);
                forbidedItems.Remove(textBox.Name);
            }
        }


        /// <summary>
        /// Opens the roles window only for a left click made while Ctrl is held.
        /// </summary>
        private static void Role_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left & My.MyProject.Computer.Keyboard.CtrlKeyDown)
            {
                Role_MouseDown(sender);
            }
        }

        private static void Role_MouseDown(object sender)
        {
            if (ReferenceEquals(_RolesForm, null))
            {
                _RolesForm = new RolesForm();
            }
            ConnectionForm form;
            if (sender is DataGridViewColumn)
            {
                form = RoledControls[((DataGridViewColumn)sender).DataGridView];
            }
            else
            {
                form = RoledControls[sender];
            }
            // When the clicked control belongs to the shared roles window itself, a fresh instance
            // is used so the window is not shown as its own owner.
            if (ReferenceEquals(_RolesForm, form))
            {
                _RolesForm = new RolesForm();
            }
            _RolesForm.MySqlDataAdapter.SelectCommand.Parameters["@form"].Value = form.Name;
            _RolesForm.MySqlDataAdapter.UpdateCommand.Parameters["@form"].Value = form.Name;
            // The label's designed text is captured once, before the first string.Format below
            // overwrites it.
            if (ReferenceEquals(_ToolStripMenuItemText, null))
            {
                _ToolStripMenuItemText = _RolesForm.NameToolStripStatusLabel.Text;
            }
            if (sender is ToolStripMenuItem)
            {
                var toolStripMenuItem = (ToolStripMenuItem)sender;
                _RolesForm.MySqlDataAdapter.SelectCommand.Parameters["@name"].Value = toolStripMenuItem.Name;
                _RolesForm.NameToolStripStatusLabel.Text = string.Format(_ToolStripMenuItemText, toolStripMenuItem.Text);
            }
            else if (sender is Button)
            {
                var button = (Button)sender;
                _RolesForm.MySqlDataAdapter.SelectCommand.Parameters["@name"].Value = button.Name;
                _RolesForm.NameToolStripStatusLabel.Text = string.Format(_ToolStripMenuItemText, button.Text);
            }
            else if (sender is TextBox)
            {
                var textBox = (TextBox)sender;
                // A text box is named by its GroupBox caption; one outside a GroupBox opens
                // nothing.
                if ((textBox.Parent is GroupBox))
                {
                    _RolesForm.MySqlDataAdapter.SelectCommand.Parameters["@name"].Value = textBox.Name;
                    _RolesForm.NameToolStripStatusLabel.Text = string.Format(_ToolStripMenuItemText, textBox.Parent.Text);
                }
                else
                {
                    return;
                }
            }
            else if (sender is DataGridViewColumn)
            {
                var column = (DataGridViewColumn)sender;
                _RolesForm.MySqlDataAdapter.SelectCommand.Parameters["@name"].Value = column.Name;
                _RolesForm.NameToolStripStatusLabel.Text = string.Format(_ToolStripMenuItemText, column.HeaderText);
            }
            else
            {
                return;
            }
            // The update command gets the same item name as the select, so edits are saved against
            // the rows that were loaded.
            _RolesForm.MySqlDataAdapter.UpdateCommand.Parameters["@name"].Value = _RolesForm.MySqlDataAdapter.SelectCommand.Parameters["@name"].Value;
            // Reloads the grid for the new form and item and makes it editable.
            _RolesForm.MyCustomizedDataGridView.Refresh(false);
            _RolesForm.MyDataGridView.ReadOnly = false;
            if (ReferenceEquals(_FormText, null))
            {
                _FormText = _RolesForm.FormToolStripStatusLabel.Text;
            }
            _RolesForm.FormToolStripStatusLabel.Text = string.Format(_FormText, form.Text);
            // Blocks until the roles window closes; form becomes its owner.
            _RolesForm.ShowDialog(form);
        }

        /// <summary>
        /// Reacts only to a Ctrl+left click on a column header: RowIndex -1 is the header row, and
        /// ColumnIndex -1, the row-header column, is excluded. Clicking the header of column 2
        /// opens roles for Columns[2].
        /// </summary>
        private static void Role_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left & My.MyProject.Computer.Keyboard.CtrlKeyDown & e.RowIndex == -1 & e.ColumnIndex != -1)
            {
                Role_MouseDown(((DataGridView)sender).Columns[e.ColumnIndex]);
            }
        }

        /// <summary>
        /// Detaches the handler that matches the item's type, mirroring the IterateRolesItems
        /// overloads: grids lose CellMouseDown, the rest MouseDown.
        /// </summary>
        private static void RemoveRoleHandler(object item)
        {

            if (item is ToolStripMenuItem)
            {
                ((ToolStripMenuItem)item).MouseDown -= Role_MouseDown;
                return;
            }
            if (item is Button)
            {
                ((Button)item).MouseDown -= Role_MouseDown;
                return;
            }
            if (item is TextBox)
            {
                ((TextBox)item).MouseDown -= Role_MouseDown;
                return;
            }
            if (item is DataGridView)
            {
                ((DataGridView)item).CellMouseDown -= Role_CellMouseDown;
            }
        }

        /// <summary>
        /// Copies a menu item's caption and image to this form; removing '&amp;' drops mnemonic
        /// markers, so "&amp;Sales" becomes "Sales". The icon is made from the image's bitmap
        /// handle only when an image is set.
        /// </summary>
        public void SetMenuItemTextIcon(ToolStripMenuItem tsmi)
        {
            Text = tsmi.Text.Replace("&", string.Empty);
            if (!(tsmi.Image == null))
            {
                Icon = Icon.FromHandle(((Bitmap)tsmi.Image).GetHicon());
            }
        }

        /// <summary>
        /// Only with a signed-in worker id is the forbidden list read: the stored procedure gets
        /// the worker id and this form's Name, and each row's "name" goes into a set, so duplicates
        /// collapse. With an empty result no control is changed and AfterIterateRolesItem is not
        /// called; the base step runs in every case.
        /// </summary>
        protected override void OnAfterInitializeComponent()
        {
            if (!ReferenceEquals(ApplicationEvents.WorkerId, null))
            {
                var forbidedItems = new HashSet<string>();
                GetForbidsSqlCommand.Parameters["@workerId"].Value = ApplicationEvents.WorkerId;
                GetForbidsSqlCommand.Parameters["@form"].Value = Name;
                using (OpenConnectionModule.OpenConnectionHelper connectionHelper = global::Eltarel.Common.OpenConnectionModule.MyOpen(GetForbidsSqlCommand.Connection))
                {
                    using (var dr = (SqlDataReader)GetForbidsSqlCommand.MyExecuteReader(CommandBehavior.SingleResult))
                    {
                        while (dr.Read())
                        {
                            forbidedItems.Add(Conversions.ToString(dr["name"]));
                        }
                    }
                }
                if (forbidedItems.Count > 0)
                {
                    IterateRolesItems(Controls, forbidedItems);
                    AfterIterateRolesItem();
                }
            }
            base.OnAfterInitializeComponent();
        }

        public ConnectionForm()
            : base()
        {
            // Load and FormClosed are subscribed before the designer setup runs.
            this.FormClosed += this.ConnectionForm_FormClosed;
            this.Load += this.ConnectionForm_Load;
            //This call is required by the designer.
            this.InitializeComponent();

            //Add any initialization after the InitializeComponent() call.
            if (!string.IsNullOrEmpty(SQLClientCommon.ConnectionString))
            {
                // A non-empty connection string from SQLClientCommon overrides the one from the
                // settings file.
                this.SqlConnection.ConnectionString = SQLClientCommon.ConnectionString;
            }
        }

        /// <summary>
        /// Метод-обработчик, вызываемый при событии SqlConnection.StateChange.
        /// </summary>
        private void SqlConnection_StateChange(object sender, System.Data.StateChangeEventArgs e)
        {
            // Only a Closed-to-Open change seeds the session; other state changes do nothing.
            if ((e.CurrentState == System.Data.ConnectionState.Open
                        && e.OriginalState == System.Data.ConnectionState.Closed))
            {
                // Creates the temp table #historyInfo holding the worker id, or NULL with no
                // signed-in worker, unless it already exists on this session; the id goes in as a
                // parameter, not as SQL text.
                var sqlCmd = new SqlCommand(string.Format("if object_id('tempdb..#historyInfo') is null select workerId = {0} into #historyInfo", (ApplicationEvents.WorkerId == null) ? "null" : "@workerId"), SqlConnection);
                if (ApplicationEvents.WorkerId != null)
                {
                    sqlCmd.Parameters.AddWithValue("@workerId", ApplicationEvents.WorkerId);
                }
                sqlCmd.MyExecuteNonQuery(true);
            }
        }
        /// <summary>
        /// After the base pass, grid column headers get both capitalisations of the same word
        /// replaced by "N"; String.Replace is case-sensitive, hence two calls.
        /// </summary>
        protected override void IterateControl(Control ctrl)
        {
            base.IterateControl(ctrl);
            
            if ((ctrl is DataGridView))
            {
                foreach (DataGridViewColumn dc in ((DataGridView)ctrl).Columns)
                {
                    dc.HeaderText = dc.HeaderText.Replace("Ֆակտուրա", "N");
                    dc.HeaderText = dc.HeaderText.Replace("ֆակտուրա", "N");
                }
            }
        }
        /// <summary>
        /// Menu and tool strip item texts get the same replacement as grid headers.
        /// </summary>
        protected override void IterateToolStripItem(ToolStripItem tsi)
        {
            base.IterateToolStripItem(tsi);
            tsi.Text = tsi.Text.Replace("Ֆակտուրա", "N");
            tsi.Text = tsi.Text.Replace("ֆակտուրա", "N");
        }
        /// <summary>
        /// Handlers of BeforeProcessCmdKey see each command key first; if Cancel ends up set the
        /// key counts as handled and base processing is skipped. All handlers share one
        /// CancelEventArgs, so a later handler can clear a Cancel set earlier.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var e = new CancelEventArgs();
            if (this.BeforeProcessCmdKeyEvent != null)
            {
                this.BeforeProcessCmdKeyEvent(ref msg, keyData, e);
            }
            if (e.Cancel)
            {
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

    }
}
