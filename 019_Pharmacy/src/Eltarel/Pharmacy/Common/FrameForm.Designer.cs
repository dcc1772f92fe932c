using System;
using Eltarel.Common;
using Microsoft.VisualBasic.CompilerServices;

namespace Eltarel.Pharmacy.Common
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class FrameForm : ConnectionForm
    {
        // Form overrides dispose to clean up the component list.
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }

            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameForm));
            MyContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
            RefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            FrozenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            RefreshToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            FindToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            FindNextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            FindPreviousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            FindToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            SelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            SelectToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            FillToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            ReadOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            RejectChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            CopyToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            CopyWithHeadersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ReportsToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            ValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            ReportsTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            GetDatesSqlCommand = new System.Data.SqlClient.SqlCommand();
            GetCommentTemplateSqlCommand = new System.Data.SqlClient.SqlCommand();
            RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            MyMenuStrip = new System.Windows.Forms.MenuStrip();
            Tables1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            Reports1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            Tools1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            LockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ChangeMyPasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ResetExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            Window1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            TileHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            TileVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            CascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ArrangeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            WindowsToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            WindowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            Help1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            MyStatusStrip = new System.Windows.Forms.StatusStrip();
            MainToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            MyToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            ErrorToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            SumToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            FindWhatToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            RowNumberToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            RowCountToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            WorkerToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            DateToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            CheckExitSqlCommand = new System.Data.SqlClient.SqlCommand();
            MyContextMenuStrip.SuspendLayout();
            MyMenuStrip.SuspendLayout();
            MyStatusStrip.SuspendLayout();
            SuspendLayout();
            // 
            // MyContextMenuStrip
            // 
            MyContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { RefreshToolStripMenuItem, FrozenToolStripMenuItem, RefreshToolStripSeparator, FindToolStripMenuItem, FindNextToolStripMenuItem, FindPreviousToolStripMenuItem, FindToolStripSeparator, SelectToolStripMenuItem, SelectToolStripSeparator, FillToolStripMenuItem, ToolStripSeparator11, ReadOnlyToolStripMenuItem, DeleteToolStripMenuItem, RejectChangesToolStripMenuItem, CopyToolStripSeparator, CopyToolStripMenuItem, CopyWithHeadersToolStripMenuItem, ReportsToolStripSeparator, ValueToolStripMenuItem, ToolStripSeparator1, ReportsTemplateToolStripMenuItem });
            MyContextMenuStrip.Name = "MyContextMenuStrip";
            resources.ApplyResources(MyContextMenuStrip, "MyContextMenuStrip");
            MyContextMenuStrip.Font = null;
            // 
            // RefreshToolStripMenuItem
            // 
            RefreshToolStripMenuItem.Name = "RefreshToolStripMenuItem";
            resources.ApplyResources(RefreshToolStripMenuItem, "RefreshToolStripMenuItem");
            // 
            // FrozenToolStripMenuItem
            // 
            FrozenToolStripMenuItem.Name = "FrozenToolStripMenuItem";
            resources.ApplyResources(FrozenToolStripMenuItem, "FrozenToolStripMenuItem");
            // 
            // RefreshToolStripSeparator
            // 
            RefreshToolStripSeparator.Name = "RefreshToolStripSeparator";
            resources.ApplyResources(RefreshToolStripSeparator, "RefreshToolStripSeparator");
            // 
            // FindToolStripMenuItem
            // 
            FindToolStripMenuItem.Name = "FindToolStripMenuItem";
            resources.ApplyResources(FindToolStripMenuItem, "FindToolStripMenuItem");
            // 
            // FindNextToolStripMenuItem
            // 
            FindNextToolStripMenuItem.Name = "FindNextToolStripMenuItem";
            resources.ApplyResources(FindNextToolStripMenuItem, "FindNextToolStripMenuItem");
            // 
            // FindPreviousToolStripMenuItem
            // 
            FindPreviousToolStripMenuItem.Name = "FindPreviousToolStripMenuItem";
            resources.ApplyResources(FindPreviousToolStripMenuItem, "FindPreviousToolStripMenuItem");
            // 
            // FindToolStripSeparator
            // 
            FindToolStripSeparator.Name = "FindToolStripSeparator";
            resources.ApplyResources(FindToolStripSeparator, "FindToolStripSeparator");
            // 
            // SelectToolStripMenuItem
            // 
            SelectToolStripMenuItem.Name = "SelectToolStripMenuItem";
            resources.ApplyResources(SelectToolStripMenuItem, "SelectToolStripMenuItem");
            // 
            // SelectToolStripSeparator
            // 
            SelectToolStripSeparator.Name = "SelectToolStripSeparator";
            resources.ApplyResources(SelectToolStripSeparator, "SelectToolStripSeparator");
            // 
            // FillToolStripMenuItem
            // 
            FillToolStripMenuItem.Name = "FillToolStripMenuItem";
            resources.ApplyResources(FillToolStripMenuItem, "FillToolStripMenuItem");
            // 
            // ToolStripSeparator11
            // 
            ToolStripSeparator11.Name = "ToolStripSeparator11";
            resources.ApplyResources(ToolStripSeparator11, "ToolStripSeparator11");
            // 
            // ReadOnlyToolStripMenuItem
            // 
            ReadOnlyToolStripMenuItem.Checked = true;
            ReadOnlyToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            ReadOnlyToolStripMenuItem.Name = "ReadOnlyToolStripMenuItem";
            resources.ApplyResources(ReadOnlyToolStripMenuItem, "ReadOnlyToolStripMenuItem");
            // 
            // DeleteToolStripMenuItem
            // 
            DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            resources.ApplyResources(DeleteToolStripMenuItem, "DeleteToolStripMenuItem");
            // 
            // RejectChangesToolStripMenuItem
            // 
            RejectChangesToolStripMenuItem.Name = "RejectChangesToolStripMenuItem";
            resources.ApplyResources(RejectChangesToolStripMenuItem, "RejectChangesToolStripMenuItem");
            // 
            // CopyToolStripSeparator
            // 
            CopyToolStripSeparator.Name = "CopyToolStripSeparator";
            resources.ApplyResources(CopyToolStripSeparator, "CopyToolStripSeparator");
            // 
            // CopyToolStripMenuItem
            // 
            CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            resources.ApplyResources(CopyToolStripMenuItem, "CopyToolStripMenuItem");
            // 
            // CopyWithHeadersToolStripMenuItem
            // 
            CopyWithHeadersToolStripMenuItem.Name = "CopyWithHeadersToolStripMenuItem";
            resources.ApplyResources(CopyWithHeadersToolStripMenuItem, "CopyWithHeadersToolStripMenuItem");
            // 
            // ReportsToolStripSeparator
            // 
            ReportsToolStripSeparator.Name = "ReportsToolStripSeparator";
            resources.ApplyResources(ReportsToolStripSeparator, "ReportsToolStripSeparator");
            // 
            // ValueToolStripMenuItem
            // 
            ValueToolStripMenuItem.Name = "ValueToolStripMenuItem";
            resources.ApplyResources(ValueToolStripMenuItem, "ValueToolStripMenuItem");
            // 
            // ToolStripSeparator1
            // 
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            resources.ApplyResources(ToolStripSeparator1, "ToolStripSeparator1");
            // 
            // ReportsTemplateToolStripMenuItem
            // 
            ReportsTemplateToolStripMenuItem.Name = "ReportsTemplateToolStripMenuItem";
            resources.ApplyResources(ReportsTemplateToolStripMenuItem, "ReportsTemplateToolStripMenuItem");
            // 
            // GetDatesSqlCommand
            // 
            GetDatesSqlCommand.CommandText = "dbo.GetDates";
            GetDatesSqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
            GetDatesSqlCommand.Connection = SqlConnection;
            GetDatesSqlCommand.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null), new System.Data.SqlClient.SqlParameter("@applicationDate", System.Data.SqlDbType.Date, 3, System.Data.ParameterDirection.InputOutput, false, 0, 0, "", System.Data.DataRowVersion.Current, null), new System.Data.SqlClient.SqlParameter("@systemDate", System.Data.SqlDbType.Date, 3, System.Data.ParameterDirection.InputOutput, false, 0, 0, "", System.Data.DataRowVersion.Current, null), new System.Data.SqlClient.SqlParameter("@autolockSeconds", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.InputOutput, false, 0, 0, "", System.Data.DataRowVersion.Current, null), new System.Data.SqlClient.SqlParameter("@askDateChange", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.InputOutput, false, 0, 0, "", System.Data.DataRowVersion.Current, null) });
            // 
            // GetCommentTemplateSqlCommand
            // 
            GetCommentTemplateSqlCommand.CommandText = "SELECT     dbo.CommentsTemplate() AS Expr1";
            GetCommentTemplateSqlCommand.Connection = SqlConnection;
            // 
            // RightToolStripPanel
            // 
            RightToolStripPanel.Font = null;
            RightToolStripPanel.Name = "RightToolStripPanel";
            RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
            RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            resources.ApplyResources(RightToolStripPanel, "RightToolStripPanel");
            // 
            // BottomToolStripPanel
            // 
            BottomToolStripPanel.Font = null;
            BottomToolStripPanel.Name = "BottomToolStripPanel";
            BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            resources.ApplyResources(BottomToolStripPanel, "BottomToolStripPanel");
            // 
            // LeftToolStripPanel
            // 
            LeftToolStripPanel.Font = null;
            LeftToolStripPanel.Name = "LeftToolStripPanel";
            LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
            LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            resources.ApplyResources(LeftToolStripPanel, "LeftToolStripPanel");
            // 
            // MyMenuStrip
            // 
            MyMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { Tables1ToolStripMenuItem, Reports1ToolStripMenuItem, Tools1ToolStripMenuItem, Window1ToolStripMenuItem, Help1ToolStripMenuItem });
            MyMenuStrip.Name = "MyMenuStrip";
            resources.ApplyResources(MyMenuStrip, "MyMenuStrip");
            MyMenuStrip.Font = null;
            // 
            // Tables1ToolStripMenuItem
            // 
            Tables1ToolStripMenuItem.Name = "Tables1ToolStripMenuItem";
            resources.ApplyResources(Tables1ToolStripMenuItem, "Tables1ToolStripMenuItem");
            // 
            // Reports1ToolStripMenuItem
            // 
            Reports1ToolStripMenuItem.Image = My.Resources.Resources.List;
            Reports1ToolStripMenuItem.Name = "Reports1ToolStripMenuItem";
            resources.ApplyResources(Reports1ToolStripMenuItem, "Reports1ToolStripMenuItem");
            // 
            // Tools1ToolStripMenuItem
            // 
            Tools1ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { LockToolStripMenuItem, ChangeMyPasswordToolStripMenuItem, ResetExcelToolStripMenuItem });
            Tools1ToolStripMenuItem.Name = "Tools1ToolStripMenuItem";
            resources.ApplyResources(Tools1ToolStripMenuItem, "Tools1ToolStripMenuItem");
            // 
            // LockToolStripMenuItem
            // 
            LockToolStripMenuItem.Image = My.Resources.Resources.key_icon;
            LockToolStripMenuItem.Name = "LockToolStripMenuItem";
            resources.ApplyResources(LockToolStripMenuItem, "LockToolStripMenuItem");
            // 
            // ChangeMyPasswordToolStripMenuItem
            // 
            ChangeMyPasswordToolStripMenuItem.Image = My.Resources.Resources.key_icon;
            ChangeMyPasswordToolStripMenuItem.Name = "ChangeMyPasswordToolStripMenuItem";
            resources.ApplyResources(ChangeMyPasswordToolStripMenuItem, "ChangeMyPasswordToolStripMenuItem");
            // 
            // ResetExcelToolStripMenuItem
            // 
            ResetExcelToolStripMenuItem.Name = "ResetExcelToolStripMenuItem";
            resources.ApplyResources(ResetExcelToolStripMenuItem, "ResetExcelToolStripMenuItem");
            // 
            // Window1ToolStripMenuItem
            // 
            Window1ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { TileHorizontalToolStripMenuItem, TileVerticalToolStripMenuItem, CascadeToolStripMenuItem, ArrangeIconsToolStripMenuItem, WindowsToolStripSeparator, WindowsToolStripMenuItem });
            Window1ToolStripMenuItem.Name = "Window1ToolStripMenuItem";
            resources.ApplyResources(Window1ToolStripMenuItem, "Window1ToolStripMenuItem");
            // 
            // TileHorizontalToolStripMenuItem
            // 
            TileHorizontalToolStripMenuItem.Name = "TileHorizontalToolStripMenuItem";
            resources.ApplyResources(TileHorizontalToolStripMenuItem, "TileHorizontalToolStripMenuItem");
            // 
            // TileVerticalToolStripMenuItem
            // 
            TileVerticalToolStripMenuItem.Name = "TileVerticalToolStripMenuItem";
            resources.ApplyResources(TileVerticalToolStripMenuItem, "TileVerticalToolStripMenuItem");
            // 
            // CascadeToolStripMenuItem
            // 
            CascadeToolStripMenuItem.Name = "CascadeToolStripMenuItem";
            resources.ApplyResources(CascadeToolStripMenuItem, "CascadeToolStripMenuItem");
            // 
            // ArrangeIconsToolStripMenuItem
            // 
            ArrangeIconsToolStripMenuItem.Name = "ArrangeIconsToolStripMenuItem";
            resources.ApplyResources(ArrangeIconsToolStripMenuItem, "ArrangeIconsToolStripMenuItem");
            // 
            // WindowsToolStripSeparator
            // 
            WindowsToolStripSeparator.Name = "WindowsToolStripSeparator";
            resources.ApplyResources(WindowsToolStripSeparator, "WindowsToolStripSeparator");
            // 
            // WindowsToolStripMenuItem
            // 
            WindowsToolStripMenuItem.Name = "WindowsToolStripMenuItem";
            resources.ApplyResources(WindowsToolStripMenuItem, "WindowsToolStripMenuItem");
            // 
            // Help1ToolStripMenuItem
            // 
            Help1ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { AboutToolStripMenuItem });
            Help1ToolStripMenuItem.Name = "Help1ToolStripMenuItem";
            resources.ApplyResources(Help1ToolStripMenuItem, "Help1ToolStripMenuItem");
            // 
            // AboutToolStripMenuItem
            // 
            AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            resources.ApplyResources(AboutToolStripMenuItem, "AboutToolStripMenuItem");
            // 
            // TopToolStripPanel
            // 
            TopToolStripPanel.Font = null;
            TopToolStripPanel.Name = "TopToolStripPanel";
            TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            resources.ApplyResources(TopToolStripPanel, "TopToolStripPanel");
            // 
            // MyStatusStrip
            // 
            MyStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { MainToolStripStatusLabel, MyToolStripProgressBar, ErrorToolStripStatusLabel, SumToolStripStatusLabel, FindWhatToolStripStatusLabel, RowNumberToolStripStatusLabel, RowCountToolStripStatusLabel, WorkerToolStripStatusLabel, DateToolStripStatusLabel });
            MyStatusStrip.Name = "MyStatusStrip";
            MyStatusStrip.ShowItemToolTips = true;
            resources.ApplyResources(MyStatusStrip, "MyStatusStrip");
            MyStatusStrip.Font = null;
            // 
            // MainToolStripStatusLabel
            // 
            MainToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            MainToolStripStatusLabel.Name = "MainToolStripStatusLabel";
            MainToolStripStatusLabel.Spring = true;
            resources.ApplyResources(MainToolStripStatusLabel, "MainToolStripStatusLabel");
            // 
            // MyToolStripProgressBar
            // 
            MyToolStripProgressBar.Name = "MyToolStripProgressBar";
            resources.ApplyResources(MyToolStripProgressBar, "MyToolStripProgressBar");
            // 
            // ErrorToolStripStatusLabel
            // 
            ErrorToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            ErrorToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            ErrorToolStripStatusLabel.ForeColor = System.Drawing.Color.Red;
            ErrorToolStripStatusLabel.Name = "ErrorToolStripStatusLabel";
            resources.ApplyResources(ErrorToolStripStatusLabel, "ErrorToolStripStatusLabel");
            // 
            // SumToolStripStatusLabel
            // 
            SumToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            SumToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            SumToolStripStatusLabel.Name = "SumToolStripStatusLabel";
            resources.ApplyResources(SumToolStripStatusLabel, "SumToolStripStatusLabel");
            // 
            // FindWhatToolStripStatusLabel
            // 
            FindWhatToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            FindWhatToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            FindWhatToolStripStatusLabel.Name = "FindWhatToolStripStatusLabel";
            resources.ApplyResources(FindWhatToolStripStatusLabel, "FindWhatToolStripStatusLabel");
            // 
            // RowNumberToolStripStatusLabel
            // 
            RowNumberToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            RowNumberToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            RowNumberToolStripStatusLabel.Name = "RowNumberToolStripStatusLabel";
            resources.ApplyResources(RowNumberToolStripStatusLabel, "RowNumberToolStripStatusLabel");
            // 
            // RowCountToolStripStatusLabel
            // 
            RowCountToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            RowCountToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            RowCountToolStripStatusLabel.Name = "RowCountToolStripStatusLabel";
            resources.ApplyResources(RowCountToolStripStatusLabel, "RowCountToolStripStatusLabel");
            // 
            // WorkerToolStripStatusLabel
            // 
            WorkerToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            WorkerToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            WorkerToolStripStatusLabel.ForeColor = System.Drawing.Color.Green;
            WorkerToolStripStatusLabel.Name = "WorkerToolStripStatusLabel";
            resources.ApplyResources(WorkerToolStripStatusLabel, "WorkerToolStripStatusLabel");
            // 
            // DateToolStripStatusLabel
            // 
            DateToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            DateToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            DateToolStripStatusLabel.ForeColor = System.Drawing.Color.Blue;
            DateToolStripStatusLabel.Name = "DateToolStripStatusLabel";
            resources.ApplyResources(DateToolStripStatusLabel, "DateToolStripStatusLabel");
            // 
            // CheckExitSqlCommand
            // 
            CheckExitSqlCommand.CommandText = "CheckExit";
            CheckExitSqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
            CheckExitSqlCommand.Connection = SqlConnection;
            CheckExitSqlCommand.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null), new System.Data.SqlClient.SqlParameter("@exit", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.InputOutput, false, 0, 0, "", System.Data.DataRowVersion.Current, null) });
            // 
            // FrameForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(MyStatusStrip);
            Controls.Add(RightToolStripPanel);
            Controls.Add(BottomToolStripPanel);
            Controls.Add(LeftToolStripPanel);
            Controls.Add(TopToolStripPanel);
            Controls.Add(MyMenuStrip);
            Font = null;
            IsMdiContainer = true;
            Name = "FrameForm";
            MyContextMenuStrip.ResumeLayout(false);
            MyMenuStrip.ResumeLayout(false);
            MyMenuStrip.PerformLayout();
            MyStatusStrip.ResumeLayout(false);
            MyStatusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }


        internal virtual System.Windows.Forms.ToolStripMenuItem Window1ToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Window1ToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Window1ToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _Window1ToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem WindowsToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _WindowsToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _WindowsToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _WindowsToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripSeparator WindowsToolStripSeparator
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _WindowsToolStripSeparator;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _WindowsToolStripSeparator = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _WindowsToolStripSeparator;
        internal virtual System.Windows.Forms.ToolStripMenuItem TileHorizontalToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _TileHorizontalToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_TileHorizontalToolStripMenuItem != null)
                {
                    _TileHorizontalToolStripMenuItem.Click -= TileHorizontalToolStripMenuItem_Click;
                }

                _TileHorizontalToolStripMenuItem = value;
                if (_TileHorizontalToolStripMenuItem != null)
                {
                    _TileHorizontalToolStripMenuItem.Click += TileHorizontalToolStripMenuItem_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _TileHorizontalToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem TileVerticalToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _TileVerticalToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_TileVerticalToolStripMenuItem != null)
                {
                    _TileVerticalToolStripMenuItem.Click -= TileVerticalToolStripMenuItem_Click;
                }

                _TileVerticalToolStripMenuItem = value;
                if (_TileVerticalToolStripMenuItem != null)
                {
                    _TileVerticalToolStripMenuItem.Click += TileVerticalToolStripMenuItem_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _TileVerticalToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem CascadeToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _CascadeToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_CascadeToolStripMenuItem != null)
                {
                    _CascadeToolStripMenuItem.Click -= CascadeToolStripMenuItem_Click;
                }

                _CascadeToolStripMenuItem = value;
                if (_CascadeToolStripMenuItem != null)
                {
                    _CascadeToolStripMenuItem.Click += CascadeToolStripMenuItem_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _CascadeToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem ArrangeIconsToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ArrangeIconsToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_ArrangeIconsToolStripMenuItem != null)
                {
                    _ArrangeIconsToolStripMenuItem.Click -= ArrangeIconsToolStripMenuItem_Click;
                }

                _ArrangeIconsToolStripMenuItem = value;
                if (_ArrangeIconsToolStripMenuItem != null)
                {
                    _ArrangeIconsToolStripMenuItem.Click += ArrangeIconsToolStripMenuItem_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _ArrangeIconsToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _AboutToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _AboutToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _AboutToolStripMenuItem;
        internal virtual System.Windows.Forms.ContextMenuStrip MyContextMenuStrip
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _MyContextMenuStrip;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _MyContextMenuStrip = value;
            }
        }

        private System.Windows.Forms.ContextMenuStrip _MyContextMenuStrip;
        internal virtual System.Windows.Forms.ToolStripMenuItem SelectToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _SelectToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _SelectToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _SelectToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripSeparator SelectToolStripSeparator
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _SelectToolStripSeparator;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _SelectToolStripSeparator = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _SelectToolStripSeparator;
        internal virtual System.Windows.Forms.ToolStripMenuItem ReadOnlyToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ReadOnlyToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ReadOnlyToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _ReadOnlyToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _DeleteToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _DeleteToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _DeleteToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem RejectChangesToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RejectChangesToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RejectChangesToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _RejectChangesToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripSeparator CopyToolStripSeparator
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _CopyToolStripSeparator;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _CopyToolStripSeparator = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _CopyToolStripSeparator;
        internal virtual System.Windows.Forms.ToolStripMenuItem CopyToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _CopyToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _CopyToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _CopyToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem CopyWithHeadersToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _CopyWithHeadersToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _CopyWithHeadersToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _CopyWithHeadersToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripSeparator ReportsToolStripSeparator
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ReportsToolStripSeparator;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ReportsToolStripSeparator = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ReportsToolStripSeparator;
        internal virtual System.Windows.Forms.ToolStripMenuItem ReportsTemplateToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ReportsTemplateToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ReportsTemplateToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _ReportsTemplateToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem FindToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _FindToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _FindToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _FindToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem FindNextToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _FindNextToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _FindNextToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _FindNextToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripSeparator FindToolStripSeparator
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _FindToolStripSeparator;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _FindToolStripSeparator = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _FindToolStripSeparator;
        internal virtual System.Windows.Forms.ToolStripMenuItem FindPreviousToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _FindPreviousToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _FindPreviousToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _FindPreviousToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem RefreshToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RefreshToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RefreshToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _RefreshToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripSeparator RefreshToolStripSeparator
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RefreshToolStripSeparator;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RefreshToolStripSeparator = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _RefreshToolStripSeparator;
        internal virtual System.Windows.Forms.ToolStripMenuItem ChangeMyPasswordToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ChangeMyPasswordToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_ChangeMyPasswordToolStripMenuItem != null)
                {
                    _ChangeMyPasswordToolStripMenuItem.Click -= ChangeMyPasswordToolStripMenuItem_Click;
                }

                _ChangeMyPasswordToolStripMenuItem = value;
                if (_ChangeMyPasswordToolStripMenuItem != null)
                {
                    _ChangeMyPasswordToolStripMenuItem.Click += ChangeMyPasswordToolStripMenuItem_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _ChangeMyPasswordToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem LockToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LockToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_LockToolStripMenuItem != null)
                {
                    _LockToolStripMenuItem.Click -= LockToolStripMenuItem_Click;
                }

                _LockToolStripMenuItem = value;
                if (_LockToolStripMenuItem != null)
                {
                    _LockToolStripMenuItem.Click += LockToolStripMenuItem_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _LockToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem FrozenToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _FrozenToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _FrozenToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _FrozenToolStripMenuItem;
        public virtual System.Windows.Forms.ToolStripMenuItem FillToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _FillToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _FillToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _FillToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator11
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStripSeparator11;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator11 = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator11;
        internal virtual System.Windows.Forms.ToolStripMenuItem Tables1ToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Tables1ToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Tables1ToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _Tables1ToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem Tools1ToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Tools1ToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Tools1ToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _Tools1ToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem Reports1ToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Reports1ToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Reports1ToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _Reports1ToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem Help1ToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Help1ToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Help1ToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _Help1ToolStripMenuItem;
        protected internal virtual System.Data.SqlClient.SqlCommand GetDatesSqlCommand
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GetDatesSqlCommand;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GetDatesSqlCommand = value;
            }
        }

        private System.Data.SqlClient.SqlCommand _GetDatesSqlCommand;
        internal virtual System.Data.SqlClient.SqlCommand GetCommentTemplateSqlCommand
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GetCommentTemplateSqlCommand;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GetCommentTemplateSqlCommand = value;
            }
        }

        private System.Data.SqlClient.SqlCommand _GetCommentTemplateSqlCommand;
        protected internal virtual System.Windows.Forms.ToolStripPanel TopToolStripPanel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _TopToolStripPanel;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _TopToolStripPanel = value;
            }
        }

        private System.Windows.Forms.ToolStripPanel _TopToolStripPanel;
        internal virtual System.Windows.Forms.ToolStripStatusLabel MainToolStripStatusLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _MainToolStripStatusLabel;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _MainToolStripStatusLabel = value;
            }
        }

        private System.Windows.Forms.ToolStripStatusLabel _MainToolStripStatusLabel;
        internal virtual System.Windows.Forms.ToolStripProgressBar MyToolStripProgressBar
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _MyToolStripProgressBar;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _MyToolStripProgressBar = value;
            }
        }

        private System.Windows.Forms.ToolStripProgressBar _MyToolStripProgressBar;
        internal virtual System.Windows.Forms.ToolStripStatusLabel ErrorToolStripStatusLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ErrorToolStripStatusLabel;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ErrorToolStripStatusLabel = value;
            }
        }

        private System.Windows.Forms.ToolStripStatusLabel _ErrorToolStripStatusLabel;
        internal virtual System.Windows.Forms.ToolStripStatusLabel SumToolStripStatusLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _SumToolStripStatusLabel;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _SumToolStripStatusLabel = value;
            }
        }

        private System.Windows.Forms.ToolStripStatusLabel _SumToolStripStatusLabel;
        internal virtual System.Windows.Forms.ToolStripStatusLabel FindWhatToolStripStatusLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _FindWhatToolStripStatusLabel;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _FindWhatToolStripStatusLabel = value;
            }
        }

        private System.Windows.Forms.ToolStripStatusLabel _FindWhatToolStripStatusLabel;
        internal virtual System.Windows.Forms.ToolStripStatusLabel RowNumberToolStripStatusLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RowNumberToolStripStatusLabel;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RowNumberToolStripStatusLabel = value;
            }
        }

        private System.Windows.Forms.ToolStripStatusLabel _RowNumberToolStripStatusLabel;
        internal virtual System.Windows.Forms.ToolStripStatusLabel RowCountToolStripStatusLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RowCountToolStripStatusLabel;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RowCountToolStripStatusLabel = value;
            }
        }

        private System.Windows.Forms.ToolStripStatusLabel _RowCountToolStripStatusLabel;
        internal virtual System.Windows.Forms.ToolStripStatusLabel WorkerToolStripStatusLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _WorkerToolStripStatusLabel;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _WorkerToolStripStatusLabel = value;
            }
        }

        private System.Windows.Forms.ToolStripStatusLabel _WorkerToolStripStatusLabel;
        internal virtual System.Windows.Forms.ToolStripStatusLabel DateToolStripStatusLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _DateToolStripStatusLabel;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _DateToolStripStatusLabel = value;
            }
        }

        private System.Windows.Forms.ToolStripStatusLabel _DateToolStripStatusLabel;
        internal virtual System.Windows.Forms.StatusStrip MyStatusStrip
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _MyStatusStrip;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _MyStatusStrip = value;
            }
        }

        private System.Windows.Forms.StatusStrip _MyStatusStrip;
        internal virtual System.Windows.Forms.MenuStrip MyMenuStrip
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _MyMenuStrip;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _MyMenuStrip = value;
            }
        }

        private System.Windows.Forms.MenuStrip _MyMenuStrip;
        protected internal virtual System.Windows.Forms.ToolStripPanel LeftToolStripPanel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LeftToolStripPanel;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LeftToolStripPanel = value;
            }
        }

        private System.Windows.Forms.ToolStripPanel _LeftToolStripPanel;
        protected internal virtual System.Windows.Forms.ToolStripPanel BottomToolStripPanel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BottomToolStripPanel;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BottomToolStripPanel = value;
            }
        }

        private System.Windows.Forms.ToolStripPanel _BottomToolStripPanel;
        protected internal virtual System.Windows.Forms.ToolStripPanel RightToolStripPanel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RightToolStripPanel;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RightToolStripPanel = value;
            }
        }

        private System.Windows.Forms.ToolStripPanel _RightToolStripPanel;
        internal virtual System.Data.SqlClient.SqlCommand CheckExitSqlCommand
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _CheckExitSqlCommand;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _CheckExitSqlCommand = value;
            }
        }

        private System.Data.SqlClient.SqlCommand _CheckExitSqlCommand;
        internal virtual System.Windows.Forms.ToolStripMenuItem ResetExcelToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ResetExcelToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_ResetExcelToolStripMenuItem != null)
                {
                    _ResetExcelToolStripMenuItem.Click -= ResetExcelToolStripMenuItem_Click;
                }

                _ResetExcelToolStripMenuItem = value;
                if (_ResetExcelToolStripMenuItem != null)
                {
                    _ResetExcelToolStripMenuItem.Click += ResetExcelToolStripMenuItem_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _ResetExcelToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripMenuItem ValueToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ValueToolStripMenuItem;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ValueToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _ValueToolStripMenuItem;
        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator1
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStripSeparator1;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator1 = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator1;

        private static FrameForm _MainForm;

        private System.Windows.Forms.ToolStrip MyToolStrip;
        protected Eltarel.Common.MenuToolbarAttachment MenuToolbarAttachment;
        protected Eltarel.Common.DualDictionary<System.Windows.Forms.ToolStripMenuItem, System.Windows.Forms.Form> ToolStripMenuItemForm;
        private bool _MustCreateMdiChild;
        private string _FindWhatToolStripText;
        private string _ErrorToolStripText;
        private System.Windows.Forms.OpenFileDialog ImportOpenFileDialog;
        private SetResetPasswordForm _ChangeMyPasswordForm;
        private Eltarel.Common.ShortcutKeysSupport _ShortcutKeyHandler;

        private void FrameForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (IdleTimer != null)
                IdleTimer.Stop();
        }

        internal static FrameForm MainForm
        {
            get
            {
                return _MainForm;
            }
        }

        public System.DateTime ApplicationDate
        {
            get
            {
                return Conversions.ToDate(GetDatesSqlCommand.Parameters["@applicationDate"].Value);
            }
        }

        public FrameForm() : base()
        {
            FormClosed += FrameForm_FormClosed;
            Load += FrameForm_Load;
            MenuToolbarAttachment = new Eltarel.Common.MenuToolbarAttachment();
            ToolStripMenuItemForm = new Eltarel.Common.DualDictionary<System.Windows.Forms.ToolStripMenuItem, System.Windows.Forms.Form>();
            IsInfinity = true;
            _MustCreateMdiChild = false;
            InitializeComponent();
            Eltarel.Common.OpenConnectionModule.ThreadConnection = SqlConnection;
            if (Eltarel.Common.Common.Runtime)
                WindowState = System.Windows.Forms.FormWindowState.Maximized;
            _MainForm = this;
        }




        protected void InitializeBaseComponent(System.Windows.Forms.ToolStripMenuItem @lock = null, System.Windows.Forms.ToolStripMenuItem changeMyPassword = null, System.Windows.Forms.ToolStripMenuItem window = null, System.Windows.Forms.ToolStripProgressBar progressBar = null, System.Windows.Forms.ToolStripLabel error = null, System.Windows.Forms.ToolStripLabel sum = null, System.Windows.Forms.ToolStripLabel findWait = null, System.Windows.Forms.ToolStripLabel rowNumber = null, System.Windows.Forms.ToolStripLabel rowCount = null, System.Windows.Forms.ToolStripLabel worker = null, System.Windows.Forms.ToolStripLabel date = null, System.Windows.Forms.ToolStrip status = null, System.Windows.Forms.ToolStrip tool = null, System.Windows.Forms.MenuStrip menu = null, System.Windows.Forms.ToolStripLabel mainLabel = null, System.Windows.Forms.ToolStripMenuItem resetExcel = null)
        {
            if (Eltarel.Common.Common.Runtime)
            {
                LockToolStripMenuItem = @lock;
                ChangeMyPasswordToolStripMenuItem = changeMyPassword;
                window.DropDown = Window1ToolStripMenuItem.DropDown;
                MyToolStripProgressBar = progressBar;
                ErrorToolStripStatusLabel = (System.Windows.Forms.ToolStripStatusLabel)error;
                SumToolStripStatusLabel = (System.Windows.Forms.ToolStripStatusLabel)sum;
                FindWhatToolStripStatusLabel = (System.Windows.Forms.ToolStripStatusLabel)findWait;
                RowNumberToolStripStatusLabel = (System.Windows.Forms.ToolStripStatusLabel)rowNumber;
                RowCountToolStripStatusLabel = (System.Windows.Forms.ToolStripStatusLabel)rowCount;
                WorkerToolStripStatusLabel = (System.Windows.Forms.ToolStripStatusLabel)worker;
                DateToolStripStatusLabel = (System.Windows.Forms.ToolStripStatusLabel)date;
                MyStatusStrip.Visible = false;
                MyToolStrip = tool;
                MyMenuStrip = menu;
                MainToolStripStatusLabel = (System.Windows.Forms.ToolStripStatusLabel)mainLabel;
                ResetExcelToolStripMenuItem = resetExcel;
                MyToolStripProgressBar.Visible = false;
                ErrorToolStripStatusLabel.Visible = false;
                SumToolStripStatusLabel.Visible = false;
                RowNumberToolStripStatusLabel.Visible = false;
                RowCountToolStripStatusLabel.Visible = false;
                MyStatusStrip = (System.Windows.Forms.StatusStrip)status;
                SetFindWhat(string.Empty);
                if (_ShortcutKeyHandler == null)
                    _ShortcutKeyHandler = new Eltarel.Common.ShortcutKeysSupport(this, MyMenuStrip.Items);

                WorkerToolStripStatusLabel.Text = string.Format(WorkerToolStripStatusLabel.Text, ApplicationEvents.Worker);
                CustomizedDataGridView.RowCountToolStripStatusLabel = RowCountToolStripStatusLabel;
                CustomizedDataGridView.RowNumberToolStripStatusLabel = RowNumberToolStripStatusLabel;
            }
        }

        internal void SetFindWhat(string findWhat)
        {
            if (_FindWhatToolStripText == null)
                _FindWhatToolStripText = FindWhatToolStripStatusLabel.Text;

            FindWhatToolStripStatusLabel.Text = string.Format(_FindWhatToolStripText, findWhat);
        }

        internal void SetError(string message = "")
        {
            if (Operators.CompareString(message, string.Empty, false) == 0)
            {
                ErrorToolStripStatusLabel.Visible = false;
            }
            else
            {
                if (_ErrorToolStripText == null)
                    _ErrorToolStripText = ErrorToolStripStatusLabel.Text;

                ErrorToolStripStatusLabel.Text = string.Format(_ErrorToolStripText, message);
                ErrorToolStripStatusLabel.Visible = true;
            }
        }

        private void FormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ActivateMDIChildForm(ToolStripMenuItemForm[(System.Windows.Forms.ToolStripMenuItem)sender]);
        }

        internal void OnActivateMdiChild(System.Windows.Forms.Form frm)
        {
            if (ToolStripMenuItemForm.ContainsKey(frm))
                ToolStripMenuItemForm[frm].Checked = true;
        }

        internal void OnDeactivateMdiChild(System.Windows.Forms.Form frm)
        {
            if (ToolStripMenuItemForm.ContainsKey(frm))
                ToolStripMenuItemForm[frm].Checked = false;
        }

        private Eltarel.Common.SystemIdleTimer IdleTimer
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _IdleTimer;
            }

            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_IdleTimer != null)
                {
                    _IdleTimer.OnEnterIdleState -= IdleTimer_OnEnterIdleState;
                }

                _IdleTimer = value;
                if (_IdleTimer != null)
                {
                    _IdleTimer.OnEnterIdleState += IdleTimer_OnEnterIdleState;
                }
            }
        }

        private Eltarel.Common.SystemIdleTimer _IdleTimer;
        private bool IsInfinity;
        private int MyToolStripTop, MyToolStripLeft;

        private void LockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Lock();
        }

        private void Lock()
        {
            if (IdleTimer != null && IdleTimer.IsRunning)
                IdleTimer.Stop();
            using (var f = new LockForm())
            {
                var withBlock = f;
                withBlock.SetMenuItemTextIcon(LockToolStripMenuItem);
                withBlock.WorkerTextBox.Text = ApplicationEvents.Worker;
                withBlock.LoginSqlCommand.Parameters["@workerId"].Value = ApplicationEvents.WorkerId;
                Hide();
                withBlock.ShowDialog(null);
            }

            if (!IsDisposed)
            {
                Show(null);
            }

            if (IdleTimer != null && !IsInfinity)
                IdleTimer.Start();
        }

        private void IdleTimer_OnEnterIdleState(object sender, Eltarel.Common.IdleEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new System.Windows.Forms.MethodInvoker(Lock));
            }
        }

        internal void SetAutolockTime(uint time)
        {
            if (time == 0U)
            {
                if (!IsInfinity)
                {
                    if (IdleTimer.IsRunning)
                        IdleTimer.Stop();
                    IsInfinity = true;
                }
            }
            else
            {
                if (IdleTimer == null)
                    IdleTimer = new Eltarel.Common.SystemIdleTimer();
                IsInfinity = false;
                if (time != IdleTimer.MaxIdleTime)
                {
                    if (IdleTimer.IsRunning)
                        IdleTimer.Stop();
                    IsInfinity = false;
                    IdleTimer.MaxIdleTime = time;
                }

                if (IdleTimer.IsRunning == false)
                    IdleTimer.Start();
                this.Activate();
            }
        }

        protected static void ActivateMDIChildForm(System.Windows.Forms.Form frm)
        {
            frm.Activate();
            if (frm.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                frm.WindowState = System.Windows.Forms.FormWindowState.Normal;
        }

        internal void CloseForm(System.Windows.Forms.Form frm)
        {
            if (ToolStripMenuItemForm.ContainsKey(frm))
            {
                var tsmi = ToolStripMenuItemForm[frm];
                tsmi.Click -= FormToolStripMenuItem_Click;
                WindowsToolStripMenuItem.DropDownItems.Remove(tsmi);
            }
        }

        private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
        }

        private void TileVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
        }

        private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
        }

        private void ArrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(System.Windows.Forms.MdiLayout.ArrangeIcons);
        }

        protected override void AfterIterateRolesItem()
        {
            base.AfterIterateRolesItem();
            MenuToolbarAttachment.Clear(MyMenuStrip);
        }

        private void FrameForm_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            MyToolStrip.Top = MyToolStripTop;
            MyToolStrip.Left = MyToolStripLeft;
        }

        protected void GetDates(string format)
        {
            GetDatesSqlCommand.MyExecuteNonQuery();
            DateToolStripStatusLabel.Text = string.Format(format, Conversions.ToDate(GetDatesSqlCommand.Parameters["@applicationDate"].Value));
            this.Refresh();
            if (Conversions.ToUShort(GetDatesSqlCommand.Parameters["@autolockSeconds"].Value) > 0)
            {
                IdleTimer = new Eltarel.Common.SystemIdleTimer();
                IsInfinity = false;
                IdleTimer.MaxIdleTime = Conversions.ToUShort(GetDatesSqlCommand.Parameters["@autolockSeconds"].Value);
                IdleTimer.Start();
            }
        }

        protected bool ActivateForm(System.Windows.Forms.ToolStripMenuItem tsmi)
        {
            foreach (var frm in MdiChildren)
            {
                if (frm is MDIChildForm && ((MDIChildForm)frm).AttachedMenuItem == tsmi)
                {
                    ActivateMDIChildForm(frm);
                    return true;
                }
            }

            return false;
        }

        private void ExportInvoiceTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var resourceExcel = Eltarel.Common.Reports.SaveExcelReport("Invoice.xlsx", this, null, "Invoice Template.xlsx", "Select invoice template path"))
            {
                if (resourceExcel is null)
                {
                    return;
                }
            }
        }

        private void ImportInvoiceTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ImportOpenFileDialog is null)
            {
                ImportOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
                ImportOpenFileDialog.Title = "Select imported invoice template path".Localizable();
            }

            Eltarel.Common.Resources.ImportExcelResource(this, ImportOpenFileDialog, "Invoice.xlsx");
        }

        public override void ReadProfile(System.Collections.Generic.Dictionary<string, object> profiles)
        {
            base.ReadProfile(profiles);
            string pName;
            pName = Eltarel.Common.Common.ControlPropertyName(this, "MyToolStrip.Parent");
            if (profiles.ContainsKey(pName))
            {
                var pValue = profiles[pName];
                if (Operators.ConditionalCompareObjectEqual(pValue, 't', false))
                {
                    MyToolStrip.Parent = TopToolStripPanel;
                }
                else if (Operators.ConditionalCompareObjectEqual(pValue, 'l', false))
                {
                    MyToolStrip.Parent = LeftToolStripPanel;
                }
                else if (Operators.ConditionalCompareObjectEqual(pValue, 'r', false))
                {
                    MyToolStrip.Parent = RightToolStripPanel;
                }
                else if (Operators.ConditionalCompareObjectEqual(pValue, 'b', false))
                {
                    MyToolStrip.Parent = BottomToolStripPanel;
                }
            }

            pName = Eltarel.Common.Common.ControlPropertyName(this, "MyToolStrip.Top");
            if (profiles.ContainsKey(pName))
            {
                MyToolStripTop = Conversions.ToInteger(profiles[pName]);
            }

            pName = Eltarel.Common.Common.ControlPropertyName(this, "MyToolStrip.Left");
            if (profiles.ContainsKey(pName))
            {
                MyToolStripLeft = Conversions.ToInteger(profiles[pName]);
            }
        }

        public override void WriteProfile(Eltarel.Common.SerializedDictionary<string, object> profiles)
        {
            base.WriteProfile(profiles);
            if (MyToolStrip.Parent == TopToolStripPanel)
            {
                profiles.Add(Eltarel.Common.Common.ControlPropertyName(this, "MyToolStrip.Parent"), 't');
            }
            else if (MyToolStrip.Parent == LeftToolStripPanel)
            {
                profiles.Add(Eltarel.Common.Common.ControlPropertyName(this, "MyToolStrip.Parent"), 'l');
            }
            else if (MyToolStrip.Parent == RightToolStripPanel)
            {
                profiles.Add(Eltarel.Common.Common.ControlPropertyName(this, "MyToolStrip.Parent"), 'r');
            }
            else if (MyToolStrip.Parent == BottomToolStripPanel)
            {
                profiles.Add(Eltarel.Common.Common.ControlPropertyName(this, "MyToolStrip.Parent"), 'b');
            }
            else
            {
                profiles.Add(Eltarel.Common.Common.ControlPropertyName(this, "MyToolStrip.Parent"), 'n');
            }

            profiles.Add(Eltarel.Common.Common.ControlPropertyName(this, "MyToolStrip.Top"), MyToolStrip.Top);
            profiles.Add(Eltarel.Common.Common.ControlPropertyName(this, "MyToolStrip.Left"), MyToolStrip.Left);
        }

        private void ChangeMyPasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_ChangeMyPasswordForm == null)
            {
                _ChangeMyPasswordForm = new SetResetPasswordForm();
                {
                    var withBlock = _ChangeMyPasswordForm;
                    withBlock.ResetButton.Visible = false;
                    withBlock.SetResetPasswordSqlCommand.Parameters["@workerId"].Value = ApplicationEvents.WorkerId;
                    withBlock.SetMenuItemTextIcon(ChangeMyPasswordToolStripMenuItem);
                }
            }

            _ChangeMyPasswordForm.ShowDialog(this);
        }

        private void ResetExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CustomizedDataGridViewDataAdapter.DisposeApp();
        }

        public Eltarel.Common.WaitMessageModule.WaitMessageHelper WaitMessage(string message)
        {
            return Eltarel.Common.WaitMessageModule.MyWaitMessage(message, MainToolStripStatusLabel);
        }

        private void ExitTimer_Tick(object sender, EventArgs e)
        {
            CheckExitSqlCommand.MyExecuteNonQuery();
            if (Conversions.ToBoolean(CheckExitSqlCommand.Parameters["@exit"].Value))
            {
                System.Windows.Forms.Application.Exit();
            }
        }

        protected bool MustCreateMdiChild
        {
            get
            {
                return _MustCreateMdiChild;
            }
        }

        protected Eltarel.Common.WaitMessageModule.WaitMessageHelper OpenMdiChild(System.Windows.Forms.ToolStripMenuItem tsmi)
        {
            var waitMessage = WaitMessage("Please wait for opening form");
            _MustCreateMdiChild = true;
            foreach (var frm in MdiChildren)
            {
                if (frm is MDIChildForm && ((MDIChildForm)frm).AttachedMenuItem == tsmi)
                {
                    ActivateMDIChildForm(frm);
                    _MustCreateMdiChild = false;
                    break;
                }
            }

            return waitMessage;
        }

        protected void CreateMdiChild(System.Windows.Forms.ToolStripMenuItem tsmi, MDIChildForm mdiChild)
        {
            using (var WaitCursorModule = Eltarel.Common.WaitCursorModule.WaitCursor())
            {
                mdiChild.MdiParent = this;
                var tsmiNew = new System.Windows.Forms.ToolStripMenuItem(tsmi.Text);
                ToolStripMenuItemForm.Add(tsmiNew, mdiChild);
                tsmiNew.Image = tsmi.Image;
                mdiChild.AttachedMenuItem = tsmi;
                var menuStripHeight = 0;
                if (ActiveMdiChild != null)
                {
                    if (ActiveMdiChild.WindowState == System.Windows.Forms.FormWindowState.Maximized)
                    {
                        menuStripHeight = MainMenuStrip.Height;
                        MainMenuStrip.AutoSize = false;
                        MainMenuStrip.Height = menuStripHeight;
                    }
                }

                if (!mdiChild.MaximizeBox)
                {
                    if (ActiveMdiChild != null)
                    {
                        if (ActiveMdiChild.WindowState == System.Windows.Forms.FormWindowState.Maximized)
                            ActiveMdiChild.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    }
                }

                if (mdiChild.StartPosition != System.Windows.Forms.FormStartPosition.Manual)
                {
                    mdiChild.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                }

                mdiChild.Show(null);
                if (ActiveMdiChild != null)
                {
                    if (ActiveMdiChild.WindowState == System.Windows.Forms.FormWindowState.Maximized)
                    {
                        menuStripHeight = MainMenuStrip.Height;
                        MainMenuStrip.AutoSize = true;
                        MainMenuStrip.Height = menuStripHeight;
                    }
                }

                WindowsToolStripMenuItem.DropDownItems.Add(tsmiNew);
                tsmiNew.Click += FormToolStripMenuItem_Click;
            }
        }

        protected Eltarel.Common.WaitMessageModule.WaitMessageHelper OpenMdiChild(object sender)
        {
            return OpenMdiChild((System.Windows.Forms.ToolStripMenuItem)sender);
        }

        protected void CreateMdiChild(object sender, MDIChildForm mdiChild)
        {
            CreateMdiChild((System.Windows.Forms.ToolStripMenuItem)sender, mdiChild);
        }
    }
}
