/*
 * Code-behind for a user control that only loads its markup-defined content.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
	public partial class DisTransactionView : UserControl
	{
		public DisTransactionView()
		{
			InitializeComponent();			
		}
	}
}
