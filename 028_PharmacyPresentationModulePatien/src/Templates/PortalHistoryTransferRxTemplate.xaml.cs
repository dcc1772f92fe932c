/*
 * Minimal code-behind for a WPF user control.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
    public partial class PortalHistoryTransferRxTemplate : UserControl
    {
        public PortalHistoryTransferRxTemplate()
        {
            // Loads the markup; without this call the control shows none of its XAML content.
            InitializeComponent();
        }
    }
}
