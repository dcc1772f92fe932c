/*
 * Code-behind for a user control that only loads its markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
	public partial class ManageTransactionView : UserControl
	{
		public ManageTransactionView()
		{
			InitializeComponent();
		}
	}
}
