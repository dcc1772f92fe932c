namespace Pharmacy.Common.Tests
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using Eltarel.Pharmacy.Common;
    using Xunit;

    /// <summary>
    /// The WinForms parameters dialog: one row per parameter of the stored procedure, and OK
    /// writes the typed values back into the command.
    /// </summary>
    public class StoredProcedureParametersFormTests
    {
        [Fact]
        public void SqlCommand_BuildsARowPerInputParameterAndOkWritesTheValuesBack()
        {
            var command = new SqlCommand("dbo.Report");
            command.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int) { Direction = ParameterDirection.ReturnValue });
            command.Parameters.Add(new SqlParameter("@from", SqlDbType.Date));
            command.Parameters.Add(new SqlParameter("@count", SqlDbType.Int));

            using (var form = new StoredProcedureParametersForm())
            {
                form.SqlCommand = command;
                var table = (TableLayoutPanel)form.Controls.Find("StoredProcedureParametersTableLayoutPanel", true)[0];

                Assert.Equal(2, table.RowCount);
                Assert.Equal("from", table.GetControlFromPosition(0, 0).Text);
                Assert.Equal("count", table.GetControlFromPosition(0, 1).Text);
                var picker = Assert.IsType<DateTimePicker>(table.GetControlFromPosition(1, 0));
                var textBox = Assert.IsType<TextBox>(table.GetControlFromPosition(1, 1));

                form.Show();
                picker.Value = new DateTime(2024, 3, 5);
                textBox.Text = "12";
                ((Button)form.Controls.Find("OKButton", true)[0]).PerformClick();

                Assert.Equal(new DateTime(2024, 3, 5), ((DateTime)command.Parameters["@from"].Value).Date);
                Assert.Equal("12", command.Parameters["@count"].Value);
                Assert.Null(command.Parameters["@RETURN_VALUE"].Value);
            }
        }
    }
}
