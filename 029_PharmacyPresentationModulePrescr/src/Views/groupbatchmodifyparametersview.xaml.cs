/*
 * WPF user control whose constructor only applies its XAML markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
	public partial class GroupBatchModifyParametersView : UserControl
	{
		public GroupBatchModifyParametersView()
		{
			this.InitializeComponent();
		}
	}
}
