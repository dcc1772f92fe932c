namespace Eltarel.Pharmacy.Common
{
	using System;
	using System.Runtime.CompilerServices;

	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class StoredProcedureParametersForm : ConnectionDialogForm
	{
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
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
		private System.Windows.Forms.Button _OKButton;
		internal virtual System.Windows.Forms.Button OKButton
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _OKButton; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = OKButton_Click;
				if (_OKButton != null)
				{
					_OKButton.Click -= value1;
				}
				_OKButton = value;
				if (_OKButton != null)
				{
					_OKButton.Click += value1;
				}
			}
		}

		private System.Windows.Forms.Button _MyCancelButton;
		internal virtual System.Windows.Forms.Button MyCancelButton
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _MyCancelButton; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_MyCancelButton = value;
			}
		}

		private System.Windows.Forms.Panel _BottomPanel;
		internal virtual System.Windows.Forms.Panel BottomPanel
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _BottomPanel; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_BottomPanel = value;
			}
		}

		private System.Windows.Forms.GroupBox _StoredProcedureParametersGroupBox;
		internal virtual System.Windows.Forms.GroupBox StoredProcedureParametersGroupBox
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _StoredProcedureParametersGroupBox; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_StoredProcedureParametersGroupBox = value;
			}
		}

		private System.Windows.Forms.TableLayoutPanel _StoredProcedureParametersTableLayoutPanel;
		internal virtual System.Windows.Forms.TableLayoutPanel StoredProcedureParametersTableLayoutPanel
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _StoredProcedureParametersTableLayoutPanel; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_StoredProcedureParametersTableLayoutPanel = value;
			}
		}

		private System.Windows.Forms.Panel _StoredProcedureParametersPanel;
		internal virtual System.Windows.Forms.Panel StoredProcedureParametersPanel
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _StoredProcedureParametersPanel; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_StoredProcedureParametersPanel = value;
			}
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoredProcedureParametersForm));
			this.OKButton = new System.Windows.Forms.Button();
			this.MyCancelButton = new System.Windows.Forms.Button();
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.StoredProcedureParametersGroupBox = new System.Windows.Forms.GroupBox();
			this.StoredProcedureParametersPanel = new System.Windows.Forms.Panel();
			this.StoredProcedureParametersTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.BottomPanel.SuspendLayout();
			this.StoredProcedureParametersGroupBox.SuspendLayout();
			this.StoredProcedureParametersPanel.SuspendLayout();
			this.SuspendLayout();
			//
			//OKButton
			//
			resources.ApplyResources(this.OKButton, "OKButton");
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Name = "OKButton";
			this.OKButton.UseVisualStyleBackColor = true;
			//
			//MyCancelButton
			//
			resources.ApplyResources(this.MyCancelButton, "MyCancelButton");
			this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.MyCancelButton.Name = "MyCancelButton";
			this.MyCancelButton.UseVisualStyleBackColor = true;
			//
			//BottomPanel
			//
			this.BottomPanel.Controls.Add(this.OKButton);
			this.BottomPanel.Controls.Add(this.MyCancelButton);
			resources.ApplyResources(this.BottomPanel, "BottomPanel");
			this.BottomPanel.Name = "BottomPanel";
			//
			//StoredProcedureParametersGroupBox
			//
			this.StoredProcedureParametersGroupBox.Controls.Add(this.StoredProcedureParametersPanel);
			resources.ApplyResources(this.StoredProcedureParametersGroupBox, "StoredProcedureParametersGroupBox");
			this.StoredProcedureParametersGroupBox.Name = "StoredProcedureParametersGroupBox";
			this.StoredProcedureParametersGroupBox.TabStop = false;
			//
			//StoredProcedureParametersPanel
			//
			resources.ApplyResources(this.StoredProcedureParametersPanel, "StoredProcedureParametersPanel");
			this.StoredProcedureParametersPanel.Controls.Add(this.StoredProcedureParametersTableLayoutPanel);
			this.StoredProcedureParametersPanel.Name = "StoredProcedureParametersPanel";
			//
			//StoredProcedureParametersTableLayoutPanel
			//
			resources.ApplyResources(this.StoredProcedureParametersTableLayoutPanel, "StoredProcedureParametersTableLayoutPanel");
			this.StoredProcedureParametersTableLayoutPanel.Name = "StoredProcedureParametersTableLayoutPanel";
			//
			//StoredProcedureParametersForm
			//
			this.AcceptButton = OKButton;
			resources.ApplyResources(this, "$this");
			this.CancelButton = MyCancelButton;
			this.Controls.Add(this.StoredProcedureParametersGroupBox);
			this.Controls.Add(this.BottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Name = "StoredProcedureParametersForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.BottomPanel.ResumeLayout(false);
			this.StoredProcedureParametersGroupBox.ResumeLayout(false);
			this.StoredProcedureParametersPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}

}
