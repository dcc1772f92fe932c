/*
 * WPF user control; its constructor only builds the element tree declared in XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
	public partial class GroupBatchDeliveryReceiptParametersView : UserControl
	{
		public GroupBatchDeliveryReceiptParametersView()
		{
			this.InitializeComponent();
		}
	}
}
