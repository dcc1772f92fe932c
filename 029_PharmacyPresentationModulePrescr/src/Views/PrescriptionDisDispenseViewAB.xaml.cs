/*
 * Code-behind for a WPF view that only loads its XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionDisDispenseViewAB.xaml
    /// </summary>
    public partial class PrescriptionDisDispenseViewAB
    {

        public PrescriptionDisDispenseViewAB()
        {
            // Builds the element tree from XAML; skipping it leaves a blank view.
            InitializeComponent();
        }

    }
}
