/*
 * Minimal WPF user control code-behind that leaves all presentation to its XAML.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionAdminServPatientSupportProgramView.xaml
    /// </summary>
    public partial class PrescriptionAdminServPatientSupportProgramView: UserControl
    {
        public PrescriptionAdminServPatientSupportProgramView()
        {
            // Without this call the control would render empty.
            InitializeComponent();
        }
    }
}
