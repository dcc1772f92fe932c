/*
 * Code-behind for a WPF user control whose content is defined in XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
    public partial class PortalHistoryNewRxTemplate : UserControl
    {
        public PortalHistoryNewRxTemplate() { 
            InitializeComponent();
        }
    }
}
