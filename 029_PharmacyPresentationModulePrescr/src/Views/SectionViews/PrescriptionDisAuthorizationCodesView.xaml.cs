/*
 * WPF user control code-behind with no logic beyond loading the content declared in its paired
 * XAML.
 */
namespace Pharmacy.Presentation.Module.Prescription.Views.SectionViews {
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for PrescriptionDisAuthorizationCodesView.xaml
    /// </summary>
    public partial class PrescriptionDisAuthorizationCodesView : UserControl {
        public PrescriptionDisAuthorizationCodesView() {
            // Loads the markup into this control; named elements from the XAML are null until this
            // runs.
            this.InitializeComponent();
        }
    }
}
