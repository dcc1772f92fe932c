/*
 * WPF user control code-behind whose constructor just loads the XAML markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
	public partial class PortalHistoryNewPatientTemplate : UserControl
	{
		public PortalHistoryNewPatientTemplate()
		{
			InitializeComponent();
		}

	}
}
