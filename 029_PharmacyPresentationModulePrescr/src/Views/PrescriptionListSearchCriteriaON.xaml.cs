/*
 * Code-behind for a WPF user control that only loads its XAML and, unlike the sibling views, sets
 * no DataContext itself.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionListSearchCriteriaON.xaml
    /// </summary>
    public partial class PrescriptionListSearchCriteriaON : UserControl
    {
        public PrescriptionListSearchCriteriaON()
        {
            // Loads the XAML markup; its bindings resolve against any DataContext the control
            // inherits from its parent or is assigned.
            InitializeComponent();
        }
    }
}
