/*
 * Code-behind for a failed-claim view that only initializes its markup content.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
	public partial class PrescriptionFailedClaimTransactionView : UserControl
	{
		public PrescriptionFailedClaimTransactionView()
		{
			InitializeComponent();
		}
	}
}
