/*
 * Code-behind for a client-support-after-hospitalization user control whose constructor only loads
 * the markup, assigning no data context.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionAdminServClientSupportAfterHospitalizationView.xaml
    /// </summary>
    public partial class PrescriptionAdminServClientSupportAfterHospitalizationView : UserControl
    {
        public PrescriptionAdminServClientSupportAfterHospitalizationView()
        {
            InitializeComponent();
        }
    }
}
