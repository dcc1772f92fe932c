/*
 * WPF user control code-behind; its constructor only loads the control's markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
	public partial class PortalHistoryAddressTemplate : UserControl
	{
		public PortalHistoryAddressTemplate()
		{
			InitializeComponent();
		}
	}
}
