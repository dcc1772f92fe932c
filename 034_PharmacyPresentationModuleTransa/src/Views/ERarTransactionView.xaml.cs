/*
 * Code-behind for a user control that only initializes its markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Transaction.Views
{	
	public partial class ERarTransactionView : UserControl
	{
		public ERarTransactionView()
		{
			InitializeComponent();
		}
	}
}
