/*
 * Backs a WPF user control that adds no logic beyond loading the control's XAML markup.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionAdminServEmergencyTransportView.xaml
    /// </summary>
    public partial class PrescriptionAdminServEmergencyTransportView: UserControl
    {
        public PrescriptionAdminServEmergencyTransportView()
        {
            // Sets no DataContext itself, so bindings rely on one set in the XAML or inherited
            // from a parent.
            InitializeComponent();
        }
    }
}
