/*
 * Turns a SqlCommand's parameters into a two-column grid of labels and input controls, then on OK
 * copies the entered values back into the same parameters. The SqlCommand setter must run before
 * OKButton_Click, because the click walks MySqlCommand and reads each input from the grid row the
 * setter gave it.
 */
namespace Eltarel.Pharmacy.Common
{
	using System;
	using System.Data.SqlClient;
	using System.Windows.Forms;
	using System.Data;
	
	using Eltarel.Common;

	public partial class StoredProcedureParametersForm : ConnectionDialogForm
	{
		SqlCommand MySqlCommand;

		//Полю MySqlCommand назначается хранимая процедура (объект), далее заполняется коллекция Parameters этого объекта для создания элементов управления формы
		public SqlCommand SqlCommand {
			set {
				// Rows are first sized for every parameter, then reduced by the number of
				// return-value parameters skipped below; for RETURN_VALUE, @from, @to this gives 3
				// - 1 = 2 rows.
				StoredProcedureParametersTableLayoutPanel.RowCount = value.Parameters.Count;

				int j = 0;
				for (int i = 0, loopTo = value.Parameters.Count - 1; i <= loopTo; i++)
				{
					SqlParameter SqlParameter = value.Parameters[i];
					if (SqlParameter.Direction == ParameterDirection.ReturnValue)
					{
						j += 1;
					}
					else
					{
						Label ParameterLabel = new Label();
						 // Drops the first character of the name, so @from is labelled from.
						 ParameterLabel.Text = SqlParameter.ParameterName.Substring(1);
						ParameterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
						ParameterLabel.Dock = DockStyle.Fill;
						// j counts skipped return values, so each shown parameter lands at row i -
						// j with no gap; OKButton_Click repeats the same count to find it.
						StoredProcedureParametersTableLayoutPanel.Controls.Add(ParameterLabel, 0, i - j);
						if (SqlParameter.DbType == DbType.Date)
						{
								DateTimePicker MyDateTimePicker = new DateTimePicker();
								MyDateTimePicker.Dock = DockStyle.Fill;
								StoredProcedureParametersTableLayoutPanel.Controls.Add(MyDateTimePicker, 1, i - j);
						}
						else if (SqlParameter.DbType == DbType.Int32)
						{
								TextBox MyTextBox = new TextBox();
								MyTextBox.Dock = DockStyle.Fill;
								// Only Date and Int32 parameters get an input in column 1; other
								// types get just a label.
								NumericTextBox MyNumericTextBox = new NumericTextBox(MyTextBox, false, false); StoredProcedureParametersTableLayoutPanel.Controls.Add(MyTextBox, 1, i - j);
						}
					}
				}
				StoredProcedureParametersTableLayoutPanel.RowCount -= j;
				StoredProcedureParametersTableLayoutPanel.AutoSize = true;

				MySqlCommand = value;
			}
		}

		public StoredProcedureParametersForm()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			int j = 0;
			//если существует параметр с признаком ParameterDirection.ReturnValue, то j=1, иначе j=0
			int loopTo = MySqlCommand.Parameters.Count - 1;
			for (int i = 0; i <= loopTo; i++)
			{
				SqlParameter SqlParameter = MySqlCommand.Parameters[i];
				if (SqlParameter.Direction == ParameterDirection.ReturnValue)
				{
					j += 1;
				}
				else
				{
					if (SqlParameter.DbType == DbType.Date)
					{
							SqlParameter.Value = ((DateTimePicker)(StoredProcedureParametersTableLayoutPanel.GetControlFromPosition(1, i - j))).Value;
					}
					else if (SqlParameter.DbType == DbType.Int32)
					{
							// The Int32 parameter receives the text box's string, not a parsed
							// number.
							SqlParameter.Value = ((TextBox)(StoredProcedureParametersTableLayoutPanel.GetControlFromPosition(1, i - j))).Text;
					}
				}
			}
		}
	}

}
