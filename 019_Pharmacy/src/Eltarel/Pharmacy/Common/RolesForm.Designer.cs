using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Eltarel.Pharmacy.Common;
using System.Data.SqlClient;

namespace Eltarel.Pharmacy.Common
{
	[DesignerGenerated()]
	public partial class RolesForm : MDIChildForm
	{

		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RolesForm));
			this.MyDataGridView = new DataGridView();
			this.WorkerDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			this.PermitDataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
			this.MyContextMenuStrip = new ContextMenuStrip(this.components);
			this.ReadOnlyToolStripMenuItem = new ToolStripMenuItem();
			this.RejectChangesToolStripMenuItem = new ToolStripMenuItem();
			this.MyDataSet = new RolesDataSet();
			this.MySqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.SqlDeleteCommand = new System.Data.SqlClient.SqlCommand();
			this.SqlInsertCommand = new System.Data.SqlClient.SqlCommand();
			this.SqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.SqlUpdateCommand = new System.Data.SqlClient.SqlCommand();
			this.MyStatusStrip = new StatusStrip();
			this.FormToolStripStatusLabel = new ToolStripStatusLabel();
			this.NameToolStripStatusLabel = new ToolStripStatusLabel();
			((System.ComponentModel.ISupportInitialize)this.MyDataGridView).BeginInit();
			this.MyContextMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.MyDataSet).BeginInit();
			this.MyStatusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// MyDataGridView
			// 
			this.MyDataGridView.AccessibleDescription = null;
			this.MyDataGridView.AccessibleName = null;
			resources.ApplyResources(this.MyDataGridView, "MyDataGridView");
			this.MyDataGridView.AutoGenerateColumns = false;
			this.MyDataGridView.BackgroundImage = null;
			this.MyDataGridView.Columns.AddRange(new DataGridViewColumn[] {
				this.WorkerDataGridViewTextBoxColumn,
				this.PermitDataGridViewCheckBoxColumn
			});
			this.MyDataGridView.ContextMenuStrip = this.MyContextMenuStrip;
			this.MyDataGridView.DataMember = "SelectRoles";
			this.MyDataGridView.DataSource = this.MyDataSet;
			this.MyDataGridView.Font = null;
			this.MyDataGridView.Name = "MyDataGridView";
			// 
			// WorkerDataGridViewTextBoxColumn
			// 
			this.WorkerDataGridViewTextBoxColumn.DataPropertyName = "worker";
			resources.ApplyResources(this.WorkerDataGridViewTextBoxColumn, "WorkerDataGridViewTextBoxColumn");
			this.WorkerDataGridViewTextBoxColumn.Name = "WorkerDataGridViewTextBoxColumn";
			// 
			// PermitDataGridViewCheckBoxColumn
			// 
			this.PermitDataGridViewCheckBoxColumn.DataPropertyName = "permit";
			resources.ApplyResources(this.PermitDataGridViewCheckBoxColumn, "PermitDataGridViewCheckBoxColumn");
			this.PermitDataGridViewCheckBoxColumn.Name = "PermitDataGridViewCheckBoxColumn";
			// 
			// MyContextMenuStrip
			// 
			this.MyContextMenuStrip.AccessibleDescription = null;
			this.MyContextMenuStrip.AccessibleName = null;
			resources.ApplyResources(this.MyContextMenuStrip, "MyContextMenuStrip");
			this.MyContextMenuStrip.BackgroundImage = null;
			this.MyContextMenuStrip.Font = null;
			this.MyContextMenuStrip.Items.AddRange(new ToolStripItem[] {
				this.ReadOnlyToolStripMenuItem,
				this.RejectChangesToolStripMenuItem
			});
			this.MyContextMenuStrip.Name = "MyContextMenuStrip";
			// 
			// ReadOnlyToolStripMenuItem
			// 
			this.ReadOnlyToolStripMenuItem.AccessibleDescription = null;
			this.ReadOnlyToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.ReadOnlyToolStripMenuItem, "ReadOnlyToolStripMenuItem");
			this.ReadOnlyToolStripMenuItem.BackgroundImage = null;
			this.ReadOnlyToolStripMenuItem.Name = "ReadOnlyToolStripMenuItem";
			this.ReadOnlyToolStripMenuItem.ShortcutKeyDisplayString = null;
			// 
			// RejectChangesToolStripMenuItem
			// 
			this.RejectChangesToolStripMenuItem.AccessibleDescription = null;
			this.RejectChangesToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.RejectChangesToolStripMenuItem, "RejectChangesToolStripMenuItem");
			this.RejectChangesToolStripMenuItem.BackgroundImage = null;
			this.RejectChangesToolStripMenuItem.Name = "RejectChangesToolStripMenuItem";
			this.RejectChangesToolStripMenuItem.ShortcutKeyDisplayString = null;
			// 
			// MyDataSet
			// 
			this.MyDataSet.DataSetName = "RolesDataSet";
			this.MyDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// MySqlDataAdapter
			// 
			this.MySqlDataAdapter.DeleteCommand = this.SqlDeleteCommand;
			this.MySqlDataAdapter.InsertCommand = this.SqlInsertCommand;
			this.MySqlDataAdapter.SelectCommand = this.SqlSelectCommand1;
			this.MySqlDataAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
				new System.Data.Common.DataTableMapping("Table", "SelectRoles", new System.Data.Common.DataColumnMapping[] {
					new System.Data.Common.DataColumnMapping("workerId", "workerId"),
					new System.Data.Common.DataColumnMapping("worker", "worker"),
					new System.Data.Common.DataColumnMapping("permit", "permit")
				})
			});
			this.MySqlDataAdapter.UpdateCommand = this.SqlUpdateCommand;
			// 
			// SqlDeleteCommand
			// 
			this.SqlDeleteCommand.CommandText = "dbo.DeleteRole";
			this.SqlDeleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
			this.SqlDeleteCommand.Connection = this.SqlConnection;
			this.SqlDeleteCommand.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
				new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
				new System.Data.SqlClient.SqlParameter("@Original_formId", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.Input, false, 0, 0, "formId", System.Data.DataRowVersion.Original, null),
				new System.Data.SqlClient.SqlParameter("@Original_workerId", System.Data.SqlDbType.TinyInt, 1, System.Data.ParameterDirection.Input, false, 0, 0, "workerId", System.Data.DataRowVersion.Original, null),
				new System.Data.SqlClient.SqlParameter("@Original_name", System.Data.SqlDbType.VarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "name", System.Data.DataRowVersion.Original, null),
				new System.Data.SqlClient.SqlParameter("@Original_forbit", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "forbit", System.Data.DataRowVersion.Original, null)
			});
			// 
			// SqlInsertCommand
			// 
			this.SqlInsertCommand.CommandText = "dbo.InsertRole";
			this.SqlInsertCommand.CommandType = System.Data.CommandType.StoredProcedure;
			this.SqlInsertCommand.Connection = this.SqlConnection;
			this.SqlInsertCommand.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
				new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
				new System.Data.SqlClient.SqlParameter("@formId", System.Data.SqlDbType.SmallInt, 2, "formId"),
				new System.Data.SqlClient.SqlParameter("@workerId", System.Data.SqlDbType.TinyInt, 1, "workerId"),
				new System.Data.SqlClient.SqlParameter("@name", System.Data.SqlDbType.VarChar, 50, "name"),
				new System.Data.SqlClient.SqlParameter("@forbit", System.Data.SqlDbType.Bit, 1, "forbit")
			});
			// 
			// SqlSelectCommand1
			// 
			this.SqlSelectCommand1.CommandText = "dbo.SelectRoles";
			this.SqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.SqlSelectCommand1.Connection = this.SqlConnection;
			this.SqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
				new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
				new System.Data.SqlClient.SqlParameter("@form", System.Data.SqlDbType.VarChar, int.MaxValue),
				new System.Data.SqlClient.SqlParameter("@name", System.Data.SqlDbType.VarChar, int.MaxValue)
			});
			// 
			// SqlUpdateCommand
			// 
			this.SqlUpdateCommand.CommandText = "dbo.UpdateRole";
			this.SqlUpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
			this.SqlUpdateCommand.Connection = this.SqlConnection;
			this.SqlUpdateCommand.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
				new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
				new System.Data.SqlClient.SqlParameter("@form", System.Data.SqlDbType.VarChar, int.MaxValue),
				new System.Data.SqlClient.SqlParameter("@name", System.Data.SqlDbType.VarChar, int.MaxValue),
				new System.Data.SqlClient.SqlParameter("@workerId", System.Data.SqlDbType.TinyInt, 1, "workerId"),
				new System.Data.SqlClient.SqlParameter("@worker", System.Data.SqlDbType.VarChar, int.MaxValue, "worker"),
				new System.Data.SqlClient.SqlParameter("@permit", System.Data.SqlDbType.Bit, 1, "permit"),
				new System.Data.SqlClient.SqlParameter("@Original_workerId", System.Data.SqlDbType.TinyInt, 1, System.Data.ParameterDirection.Input, false, 0, 0, "workerId", System.Data.DataRowVersion.Original, null),
				new System.Data.SqlClient.SqlParameter("@Original_worker", System.Data.SqlDbType.VarChar, int.MaxValue, System.Data.ParameterDirection.Input, false, 0, 0, "worker", System.Data.DataRowVersion.Original, null),
				new System.Data.SqlClient.SqlParameter("@Original_permit", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "permit", System.Data.DataRowVersion.Original, null)
			});
			// 
			// MyStatusStrip
			// 
			this.MyStatusStrip.AccessibleDescription = null;
			this.MyStatusStrip.AccessibleName = null;
			resources.ApplyResources(this.MyStatusStrip, "MyStatusStrip");
			this.MyStatusStrip.BackgroundImage = null;
			this.MyStatusStrip.Font = null;
			this.MyStatusStrip.Items.AddRange(new ToolStripItem[] {
				this.FormToolStripStatusLabel,
				this.NameToolStripStatusLabel
			});
			this.MyStatusStrip.Name = "MyStatusStrip";
			// 
			// FormToolStripStatusLabel
			// 
			this.FormToolStripStatusLabel.AccessibleDescription = null;
			this.FormToolStripStatusLabel.AccessibleName = null;
			resources.ApplyResources(this.FormToolStripStatusLabel, "FormToolStripStatusLabel");
			this.FormToolStripStatusLabel.BackgroundImage = null;
			this.FormToolStripStatusLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
			this.FormToolStripStatusLabel.BorderStyle = Border3DStyle.SunkenInner;
			this.FormToolStripStatusLabel.Name = "FormToolStripStatusLabel";
			// 
			// NameToolStripStatusLabel
			// 
			this.NameToolStripStatusLabel.AccessibleDescription = null;
			this.NameToolStripStatusLabel.AccessibleName = null;
			resources.ApplyResources(this.NameToolStripStatusLabel, "NameToolStripStatusLabel");
			this.NameToolStripStatusLabel.BackgroundImage = null;
			this.NameToolStripStatusLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
			this.NameToolStripStatusLabel.BorderStyle = Border3DStyle.SunkenInner;
			this.NameToolStripStatusLabel.Name = "NameToolStripStatusLabel";
			// 
			// RolesForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.MyDataGridView);
			this.Controls.Add(this.MyStatusStrip);
			this.Font = null;
			this.Name = "RolesForm";
			this.Controls.SetChildIndex(this.MyStatusStrip, 0);
			this.Controls.SetChildIndex(this.MyDataGridView, 0);
			((System.ComponentModel.ISupportInitialize)this.MyDataGridView).EndInit();
			this.MyContextMenuStrip.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.MyDataSet).EndInit();
			this.MyStatusStrip.ResumeLayout(false);
			this.MyStatusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		internal virtual DataGridView MyDataGridView { get; set; }
		internal virtual ContextMenuStrip MyContextMenuStrip { get; set; }
		internal virtual ToolStripMenuItem ReadOnlyToolStripMenuItem { get; set; }
		internal virtual ToolStripMenuItem RejectChangesToolStripMenuItem { get; set; }
		internal virtual SqlDataAdapter MySqlDataAdapter { get; set; }
		internal virtual SqlCommand SqlDeleteCommand { get; set; }
		internal virtual SqlCommand SqlInsertCommand { get; set; }
		internal virtual SqlCommand SqlSelectCommand1 { get; set; }
		internal virtual SqlCommand SqlUpdateCommand { get; set; }
		internal virtual RolesDataSet MyDataSet { get; set; }
		internal virtual DataGridViewCheckBoxColumn ForbitDataGridViewCheckBoxColumn { get; set; }
		internal virtual StatusStrip MyStatusStrip { get; set; }
		internal virtual ToolStripStatusLabel NameToolStripStatusLabel { get; set; }
		internal virtual ToolStripStatusLabel FormToolStripStatusLabel { get; set; }
		internal virtual DataGridViewTextBoxColumn WorkerDataGridViewTextBoxColumn { get; set; }
		internal virtual DataGridViewCheckBoxColumn PermitDataGridViewCheckBoxColumn { get; set; }
		internal CustomizedDataGridViewDataAdapter MyCustomizedDataGridView;
	}
}
