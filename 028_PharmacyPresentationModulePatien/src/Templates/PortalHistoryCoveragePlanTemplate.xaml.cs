/*
 * Backs a WPF user control with no logic beyond building its XAML-defined elements.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
    public partial class PortalHistoryCoveragePlanTemplate : UserControl
    {
        public PortalHistoryCoveragePlanTemplate()
        {
            InitializeComponent();
        }
    }
}
