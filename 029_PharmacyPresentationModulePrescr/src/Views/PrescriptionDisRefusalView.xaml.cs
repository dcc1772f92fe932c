/*
 * Code-behind for a WPF user control whose content comes wholly from its XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionDisRefusalView.xaml
    /// </summary>
    public partial class PrescriptionDisRefusalView : UserControl
    {
        public PrescriptionDisRefusalView()
        {
            // Builds the element tree declared in the XAML.
            InitializeComponent();
        }
    }
}
