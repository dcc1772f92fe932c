namespace Eltarel.Pharmacy.Common
{
	using System;
	using System.Runtime.CompilerServices;

	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class SetResetPasswordForm : ConnectionDialogForm
	{
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button _ResetButton;
		internal virtual System.Windows.Forms.Button ResetButton
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _ResetButton; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = ResetButton_Click;
				if (_ResetButton != null)
				{
					_ResetButton.Click -= value1;
				}
				_ResetButton = value;
				if (_ResetButton != null)
				{
					_ResetButton.Click += value1;
				}
			}
		}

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

		private System.Windows.Forms.GroupBox _NewPasswordGroupBox;
		internal virtual System.Windows.Forms.GroupBox NewPasswordGroupBox
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _NewPasswordGroupBox; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_NewPasswordGroupBox = value;
			}
		}

		private System.Windows.Forms.TextBox _NewPasswordTextBox;
		internal virtual System.Windows.Forms.TextBox NewPasswordTextBox
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _NewPasswordTextBox; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = NewPasswordTextBox_TextChanged;
				if (_NewPasswordTextBox != null)
				{
					_NewPasswordTextBox.TextChanged -= value1;
				}
				_NewPasswordTextBox = value;
				if (_NewPasswordTextBox != null)
				{
					_NewPasswordTextBox.TextChanged += value1;
				}
			}
		}

		private System.Windows.Forms.GroupBox _ConfirmPasswordGroupBox;
		internal virtual System.Windows.Forms.GroupBox ConfirmPasswordGroupBox
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _ConfirmPasswordGroupBox; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ConfirmPasswordGroupBox = value;
			}
		}

		private System.Windows.Forms.TextBox _ConfirmPasswordTextBox;
		internal virtual System.Windows.Forms.TextBox ConfirmPasswordTextBox
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _ConfirmPasswordTextBox; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = ConfirmPasswordTextBox_TextChanged;
				if (_ConfirmPasswordTextBox != null)
				{
					_ConfirmPasswordTextBox.TextChanged -= value1;
				}
				_ConfirmPasswordTextBox = value;
				if (_ConfirmPasswordTextBox != null)
				{
					_ConfirmPasswordTextBox.TextChanged += value1;
				}
			}
		}

		private System.Windows.Forms.ErrorProvider _MyErrorProvider;
		internal virtual System.Windows.Forms.ErrorProvider MyErrorProvider
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _MyErrorProvider; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_MyErrorProvider = value;
			}
		}

		private System.Data.SqlClient.SqlCommand _SetResetPasswordSqlCommand;
		public virtual System.Data.SqlClient.SqlCommand SetResetPasswordSqlCommand
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _SetResetPasswordSqlCommand; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_SetResetPasswordSqlCommand = value;
			}
		}

		private System.Windows.Forms.GroupBox _LoginGroupBox;
		internal virtual System.Windows.Forms.GroupBox LoginGroupBox
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _LoginGroupBox; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_LoginGroupBox = value;
			}
		}

		private System.Windows.Forms.TextBox _LoginTextBox;
		internal virtual System.Windows.Forms.TextBox LoginTextBox
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _LoginTextBox; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = LoginTextBox_TextChanged;
				if (_LoginTextBox != null)
				{
					_LoginTextBox.TextChanged -= value1;
				}
				_LoginTextBox = value;
				if (_LoginTextBox != null)
				{
					_LoginTextBox.TextChanged += value1;
				}
			}
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetResetPasswordForm));
			this.components = new System.ComponentModel.Container();
			this.ResetButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.MyCancelButton = new System.Windows.Forms.Button();
			this.NewPasswordGroupBox = new System.Windows.Forms.GroupBox();
			this.NewPasswordTextBox = new System.Windows.Forms.TextBox();
			this.ConfirmPasswordGroupBox = new System.Windows.Forms.GroupBox();
			this.ConfirmPasswordTextBox = new System.Windows.Forms.TextBox();
			this.MyErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.LoginGroupBox = new System.Windows.Forms.GroupBox();
			this.LoginTextBox = new System.Windows.Forms.TextBox();
			this.SetResetPasswordSqlCommand = new System.Data.SqlClient.SqlCommand();
			this.NewPasswordGroupBox.SuspendLayout();
			this.ConfirmPasswordGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.MyErrorProvider).BeginInit();
			this.LoginGroupBox.SuspendLayout();
			this.SuspendLayout();
			//
			//ResetButton
			//
			this.ResetButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.ResetButton, "ResetButton");
			this.ResetButton.Name = "ResetButton";
			this.ResetButton.UseVisualStyleBackColor = true;
			//
			//OKButton
			//
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.OKButton, "OKButton");
			this.OKButton.Name = "OKButton";
			this.OKButton.UseVisualStyleBackColor = true;
			//
			//MyCancelButton
			//
			this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.MyCancelButton, "MyCancelButton");
			this.MyCancelButton.Name = "MyCancelButton";
			this.MyCancelButton.UseVisualStyleBackColor = true;
			//
			//NewPasswordGroupBox
			//
			this.NewPasswordGroupBox.Controls.Add(this.NewPasswordTextBox);
			resources.ApplyResources(this.NewPasswordGroupBox, "NewPasswordGroupBox");
			this.NewPasswordGroupBox.Name = "NewPasswordGroupBox";
			this.NewPasswordGroupBox.TabStop = false;
			//
			//NewPasswordTextBox
			//
			resources.ApplyResources(this.NewPasswordTextBox, "NewPasswordTextBox");
			this.NewPasswordTextBox.Name = "NewPasswordTextBox";
			//
			//ConfirmPasswordGroupBox
			//
			this.ConfirmPasswordGroupBox.Controls.Add(this.ConfirmPasswordTextBox);
			resources.ApplyResources(this.ConfirmPasswordGroupBox, "ConfirmPasswordGroupBox");
			this.ConfirmPasswordGroupBox.Name = "ConfirmPasswordGroupBox";
			this.ConfirmPasswordGroupBox.TabStop = false;
			//
			//ConfirmPasswordTextBox
			//
			resources.ApplyResources(this.ConfirmPasswordTextBox, "ConfirmPasswordTextBox");
			this.ConfirmPasswordTextBox.Name = "ConfirmPasswordTextBox";
			//
			//MyErrorProvider
			//
			this.MyErrorProvider.ContainerControl = this;
			//
			//LoginGroupBox
			//
			this.LoginGroupBox.Controls.Add(this.LoginTextBox);
			resources.ApplyResources(this.LoginGroupBox, "LoginGroupBox");
			this.LoginGroupBox.Name = "LoginGroupBox";
			this.LoginGroupBox.TabStop = false;
			//
			//LoginTextBox
			//
			resources.ApplyResources(this.LoginTextBox, "LoginTextBox");
			this.LoginTextBox.Name = "LoginTextBox";
			//
			//SetResetPasswordSqlCommand
			//
			this.SetResetPasswordSqlCommand.CommandText = "dbo.SetResetPassword";
			this.SetResetPasswordSqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
			this.SetResetPasswordSqlCommand.Connection = this.SqlConnection;
			System.Data.SqlClient.SqlParameter param1 = new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null);
			System.Data.SqlClient.SqlParameter param2 = new System.Data.SqlClient.SqlParameter("@workerId", System.Data.SqlDbType.TinyInt, 1);
			System.Data.SqlClient.SqlParameter param3 = new System.Data.SqlClient.SqlParameter("@password", System.Data.SqlDbType.Binary, 48);
			System.Data.SqlClient.SqlParameter param4 = new System.Data.SqlClient.SqlParameter("@login", System.Data.SqlDbType.Binary, 48);
			System.Data.SqlClient.SqlParameter param5 = new System.Data.SqlClient.SqlParameter("@cookie", System.Data.SqlDbType.BigInt, 8);
			this.SetResetPasswordSqlCommand.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[]{
				param1, param2, param3, param4, param5
			});
			//
			//SetResetPasswordForm
			//
			this.AcceptButton = OKButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = MyCancelButton;
			this.Controls.Add(this.ResetButton);
			this.Controls.Add(this.MyCancelButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.ConfirmPasswordGroupBox);
			this.Controls.Add(this.NewPasswordGroupBox);
			this.Controls.Add(this.LoginGroupBox);
			this.Name = "SetResetPasswordForm";
			this.NewPasswordGroupBox.ResumeLayout(false);
			this.NewPasswordGroupBox.PerformLayout();
			this.ConfirmPasswordGroupBox.ResumeLayout(false);
			this.ConfirmPasswordGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.MyErrorProvider).EndInit();
			this.LoginGroupBox.ResumeLayout(false);
			this.LoginGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
	}

}
