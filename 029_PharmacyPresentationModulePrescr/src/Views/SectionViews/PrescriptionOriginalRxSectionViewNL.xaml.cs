/*
 * Code-behind for a WPF user control that only loads the layout declared in its XAML.
 */
namespace Pharmacy.Presentation.Module.Prescription.Views.SectionViews {
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for PrescriptionOriginalRxSectionViewNL.xaml
    /// </summary>
    public partial class PrescriptionOriginalRxSectionViewNL : UserControl {
        public PrescriptionOriginalRxSectionViewNL() {
            // Builds the control's element tree from its markup before anything uses it.
            this.InitializeComponent();
        }
    }
}
