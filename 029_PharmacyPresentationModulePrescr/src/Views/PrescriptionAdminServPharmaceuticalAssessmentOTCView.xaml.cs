/*
 * Code-behind for a WPF user control; constructing it loads its XAML layout and nothing more.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionAdminServPharmaceuticalAssessmentOTCView.xaml
    /// </summary>
    public partial class PrescriptionAdminServPharmaceuticalAssessmentOTCView: UserControl
    {
        public PrescriptionAdminServPharmaceuticalAssessmentOTCView()
        {
            // Generated from the XAML, this call creates the child elements.
            InitializeComponent();
        }
    }
}
