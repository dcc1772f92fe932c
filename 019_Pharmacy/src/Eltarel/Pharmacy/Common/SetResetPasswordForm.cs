/*
 * Lets a user enter a login and a new password twice, checks the entries, and on OK fills the
 * stored-procedure command from InitializeComponent with the hashed login, the hashed password and
 * a random cookie before running it. Reset instead clears those three values and runs the same
 * command. The three TextChanged handlers keep OK disabled until every box has text, and
 * OKButton_Click repeats the check on trimmed text because spaces alone enable the button.
 */
namespace Eltarel.Pharmacy.Common
{
	using Eltarel.Common;
	using System;
	using System.Windows.Forms;
	
	using Microsoft.VisualBasic;
	public partial class SetResetPasswordForm : ConnectionDialogForm
	{
		private void ResetButton_Click(System.Object sender, System.EventArgs e)
		{
			// Sets the login, password and cookie parameters to null, so the command runs with
			// those values unset rather than with whatever an earlier OK left in them.
			SetResetPasswordSqlCommand.Parameters["@password"].Value = null;
			SetResetPasswordSqlCommand.Parameters["@login"].Value = null;
			SetResetPasswordSqlCommand.Parameters["@cookie"].Value = null;
			SetResetPasswordSqlCommand.MyExecuteNonQuery(true);
		}

		private void SetResetPasswordForm_Load(System.Object sender, System.EventArgs e)
		{
			// Runs on every Load, so a reused form opens with empty boxes and no leftover error
			// icons.
			LoginTextBox.Text = string.Empty;
			NewPasswordTextBox.Text = string.Empty;
			ConfirmPasswordTextBox.Text = string.Empty;
			MyErrorProvider.Clear();
		}

		private void OKButton_Click(object sender, System.EventArgs e)
		{
			// Checks run in the order login, new password, confirm, and focus goes to the first
			// box that fails; the mismatch check runs only when the confirm box is not blank.
			MyErrorProvider.Clear();
			Control NextFocusControl = null;
			if (LoginTextBox.Text.Trim() == string.Empty)
			{
				MyErrorProvider.SetError(LoginTextBox, ExtensionsCommon.Localizable("Empty"));
				NextFocusControl = LoginTextBox;
			}
			if (NewPasswordTextBox.Text.Trim() == string.Empty)
			{
				MyErrorProvider.SetError(NewPasswordTextBox, ExtensionsCommon.Localizable("Empty"));
				if (NextFocusControl == null)
				{
					NextFocusControl = NewPasswordTextBox;
				}
			}
			if (ConfirmPasswordTextBox.Text.Trim() == string.Empty)
			{
				MyErrorProvider.SetError(ConfirmPasswordTextBox, ExtensionsCommon.Localizable("Empty"));
				if (NextFocusControl == null)
				{
					NextFocusControl = ConfirmPasswordTextBox;
				}
			}
			else
			{
				if (NewPasswordTextBox.Text != ConfirmPasswordTextBox.Text)
				{
					MyErrorProvider.SetError(ConfirmPasswordTextBox, ExtensionsCommon.Localizable("New and confirm passwords are not identical"));
					if (NextFocusControl == null)
					{
						NextFocusControl = ConfirmPasswordTextBox;
					}
				}
			}
			if (NextFocusControl != null)
			{
				// OKButton has DialogResult.OK, so without resetting it here the dialog would
				// close despite the errors.
				DialogResult = DialogResult.None;
				NextFocusControl.Focus();
				return;
			}
			SetResetPasswordSqlCommand.Parameters["@password"].Value = Common.GetHashPassword(NewPasswordTextBox.Text);

			// Login is trimmed before hashing but the new password is not, so spaces around the
			// password stay part of it.
			SetResetPasswordSqlCommand.Parameters["@login"].Value = Common.GetHashPassword(LoginTextBox.Text.Trim());
			byte[] cookieBytes = new byte[8];
			using (System.Security.Cryptography.RandomNumberGenerator cookieGenerator = System.Security.Cryptography.RandomNumberGenerator.Create())
			{
				cookieGenerator.GetBytes(cookieBytes);
			}

			// Masking with long.MaxValue clears the sign bit so the cookie is never negative:
			// random bytes that read as -5 become long.MaxValue - 4.
			SetResetPasswordSqlCommand.Parameters["@cookie"].Value = BitConverter.ToInt64(cookieBytes, 0) & long.MaxValue;

			SetResetPasswordSqlCommand.MyExecuteNonQuery(true);
		}

		public SetResetPasswordForm()
		{
			Load += new System.EventHandler(SetResetPasswordForm_Load);
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		private void LoginTextBox_TextChanged(object sender, System.EventArgs e)
		{
			OKButton.Enabled = LoginTextBox.TextLength == 0 || NewPasswordTextBox.TextLength == 0 || ConfirmPasswordTextBox.TextLength == 0 ? false : true;
		}

		private void NewPasswordTextBox_TextChanged(object sender, System.EventArgs e)
		{
			OKButton.Enabled = LoginTextBox.TextLength == 0 || NewPasswordTextBox.TextLength == 0 || ConfirmPasswordTextBox.TextLength == 0 ? false : true;
		}

		private void ConfirmPasswordTextBox_TextChanged(object sender, System.EventArgs e)
		{
			OKButton.Enabled = LoginTextBox.TextLength == 0 || NewPasswordTextBox.TextLength == 0 || ConfirmPasswordTextBox.TextLength == 0 ? false : true;
		}
	}

}
