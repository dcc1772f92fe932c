/*
 * Code-behind for a WPF user control that, once loaded, moves keyboard focus to the product search
 * field.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views {
    /// <summary>
    /// Interaction logic for PrescriptionAdminServEmergencyDrugAdministrationView.xaml
    /// </summary>
    public partial class PrescriptionAdminServEmergencyDrugAdministrationView : UserControl {
        public PrescriptionAdminServEmergencyDrugAdministrationView() {
            InitializeComponent();
            
            // Focus waits for Loaded and is queued through BeginInvoke, so it runs on a later
            // dispatcher pass, not inside the handler itself.
            this.Loaded += (sender, args) => {
                /* set Focus on the Product field  */
                this.Dispatcher.BeginInvoke(new System.Action(() => {
                    EmergencyDrugProductSearch.Focus();
                }));
            };
        }
    }
}
