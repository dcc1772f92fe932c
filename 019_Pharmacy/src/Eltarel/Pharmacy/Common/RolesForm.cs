/*
 * Builds the roles editor by handing the designer's grid, its stored-procedure adapter and the
 * read-only and reject-changes menu items to a CustomizedDataGridViewDataAdapter.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using Eltarel.Pharmacy.Common;
using System.Data.SqlClient;

namespace Eltarel.Pharmacy.Common
{
	public partial class RolesForm
	{

		public RolesForm() : base()
		{
			// Must come first, because the grid, adapter and menu items used below are only
			// assigned here.
			InitializeComponent();

			// Without an insert command, the adapter cannot write added rows, and an Update that
			// meets one throws.
			MySqlDataAdapter.InsertCommand = null;

            MyCustomizedDataGridView = new CustomizedDataGridViewDataAdapter(
                                                MyDataGridView, 
                                                MySqlDataAdapter, 
                                                null, 
                                                null, 
                                                ReadOnlyToolStripMenuItem, 
                                                null, 
                                                RejectChangesToolStripMenuItem,
                                                null, 
                                                null, 
                                                null, 
                                                true, 
                                                null);
		}
	}
}
