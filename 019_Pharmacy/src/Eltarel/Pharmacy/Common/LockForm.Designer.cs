namespace Eltarel.Pharmacy.Common
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class LockForm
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

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.WorkerTextBox = new System.Windows.Forms.TextBox();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.ExitButton = new System.Windows.Forms.Button();
            this.MyErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.LoginSqlCommand = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)this.MyErrorProvider).BeginInit();
            this.SuspendLayout();
            //
            //WorkerTextBox
            //
            this.WorkerTextBox.Location = new System.Drawing.Point(12, 12);
            this.WorkerTextBox.Name = "WorkerTextBox";
            this.WorkerTextBox.ReadOnly = true;
            this.WorkerTextBox.Size = new System.Drawing.Size(240, 20);
            this.WorkerTextBox.TabStop = false;
            //
            //PasswordTextBox
            //
            this.PasswordTextBox.Location = new System.Drawing.Point(12, 40);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.Size = new System.Drawing.Size(240, 20);
            this.PasswordTextBox.TabIndex = 0;
            this.PasswordTextBox.UseSystemPasswordChar = true;
            //
            //OKButton
            //
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(96, 72);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            //
            //ExitButton
            //
            this.ExitButton.Location = new System.Drawing.Point(177, 72);
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Size = new System.Drawing.Size(75, 23);
            this.ExitButton.TabIndex = 2;
            this.ExitButton.Text = "Exit";
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            //
            //MyErrorProvider
            //
            this.MyErrorProvider.ContainerControl = this;
            //
            //LoginSqlCommand
            //
            this.LoginSqlCommand.CommandText = "dbo.Login";
            this.LoginSqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
            this.LoginSqlCommand.Connection = this.SqlConnection;
            this.LoginSqlCommand.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
                new System.Data.SqlClient.SqlParameter("@workerId", System.Data.SqlDbType.TinyInt, 1),
                new System.Data.SqlClient.SqlParameter("@password", System.Data.SqlDbType.Binary, 48)});
            //
            //LockForm
            //
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 107);
            this.ControlBox = false;
            this.Controls.Add(this.WorkerTextBox);
            this.Controls.Add(this.PasswordTextBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.ExitButton);
            this.Name = "LockForm";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lock";
            ((System.ComponentModel.ISupportInitialize)this.MyErrorProvider).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.TextBox WorkerTextBox;
        internal System.Windows.Forms.TextBox PasswordTextBox;
        internal System.Windows.Forms.Button OKButton;
        internal System.Windows.Forms.Button ExitButton;
        internal System.Windows.Forms.ErrorProvider MyErrorProvider;
        internal System.Data.SqlClient.SqlCommand LoginSqlCommand;
    }
}
