namespace Eltarel.Pharmacy.Common
{
    using System;
    using System.Windows.Forms;
    using Eltarel.Common;
    using Microsoft.VisualBasic.CompilerServices;

    /// <summary>
    /// Locks the application: the signed-in worker unlocks it with the password, checked by
    /// dbo.Login (a return value of 0 means the password is right), or exits it.
    /// </summary>
    public partial class LockForm : ConnectionDialogForm
    {
        public LockForm()
        {
            Load += LockForm_Load;
            InitializeComponent();
        }

        private void LockForm_Load(object sender, EventArgs e)
        {
            PasswordTextBox.Text = string.Empty;
            MyErrorProvider.Clear();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            MyErrorProvider.Clear();
            LoginSqlCommand.Parameters["@password"].Value = global::Eltarel.Common.Common.GetHashPassword(PasswordTextBox.Text);
            LoginSqlCommand.MyExecuteNonQuery(true);
            if (Conversions.ToInteger(LoginSqlCommand.Parameters["@RETURN_VALUE"].Value) != 0)
            {
                // The dialog stays open until the right password is given.
                DialogResult = DialogResult.None;
                MyErrorProvider.SetError(PasswordTextBox, "Wrong password".Localizable());
                PasswordTextBox.SelectAll();
                PasswordTextBox.Focus();
            }
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }
}
