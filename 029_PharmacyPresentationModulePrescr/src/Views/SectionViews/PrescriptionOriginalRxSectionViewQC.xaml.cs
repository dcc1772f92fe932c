/*
 * Code-behind for a WPF UserControl whose constructor does nothing but load its XAML-defined
 * content.
 */
namespace Pharmacy.Presentation.Module.Prescription.Views.SectionViews {
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for PrescriptionOriginalRxSectionViewQC.xaml
    /// </summary>
    public partial class PrescriptionOriginalRxSectionViewQC : UserControl {
        public PrescriptionOriginalRxSectionViewQC() {
            // Without this call the control would show none of its markup.
            this.InitializeComponent();
        }
    }
}
