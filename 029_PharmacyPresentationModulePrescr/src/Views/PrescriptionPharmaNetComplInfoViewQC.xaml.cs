/*
 * WPF user control whose content comes from its XAML markup, with no behaviour added beyond
 * loading it.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionPharmaNetComplInfoViewQC.xaml
    /// </summary>
    public partial class PrescriptionPharmaNetComplInfoViewQC : UserControl
    {
        public PrescriptionPharmaNetComplInfoViewQC()
        {
            // Builds the elements declared in the XAML, so named child elements exist only after
            // this call.
            InitializeComponent();
        }
    }
}
