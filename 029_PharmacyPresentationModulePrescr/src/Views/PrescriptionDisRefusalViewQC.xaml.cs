/*
 * Code-behind for a user control that only loads its XAML-defined content, with no logic, state or
 * event handling of its own.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionDisRefusalViewQC.xaml
    /// </summary>
    public partial class PrescriptionDisRefusalViewQC : UserControl
    {
        public PrescriptionDisRefusalViewQC()
        {
            InitializeComponent();
        }
    }
}
