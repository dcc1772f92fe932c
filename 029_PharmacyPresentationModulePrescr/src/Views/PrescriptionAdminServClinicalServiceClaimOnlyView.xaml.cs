/*
 * Code-behind for a clinical-service claim-only user control; the constructor only calls
 * InitializeComponent and wires no data context or events.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionAdminServClinicalServiceClaimOnlyView.xaml
    /// </summary>
    public partial class PrescriptionAdminServClinicalServiceClaimOnlyView : UserControl
    {
        public PrescriptionAdminServClinicalServiceClaimOnlyView()
        {
            InitializeComponent();
        }
    }
}
