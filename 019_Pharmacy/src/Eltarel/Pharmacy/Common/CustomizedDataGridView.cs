/*
 * Pharmacy-level grid wrapper adding nothing to the common one;
 * ConnectionForm.SetCustomizedControl wraps grids in it.
 */
using System.Runtime.CompilerServices;

namespace Eltarel.Pharmacy.Common
{
    using System.Dynamic;
    using System.Windows.Forms;
    using Eltarel.Common;
    using Microsoft.VisualBasic;
    using System.Data.SqlClient;
    using Microsoft.Office.Interop.Excel;

    public partial class CustomizedDataGridView : Eltarel.Common.CustomizedDataGridView
    {
        public CustomizedDataGridView(DataGridView dgv)
            : base(dgv)
        {
        }

    }
}
