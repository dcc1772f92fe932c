/*
 * WPF code-behind that only builds the view defined in its paired XAML markup.
 */
using System.Windows.Controls;
using Pharmacy.Common;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionPharmaNetComplInfoViewAB.xaml
    /// </summary>
    public partial class PrescriptionPharmaNetComplInfoViewAB
    {
        public PrescriptionPharmaNetComplInfoViewAB()

        {
            // Loads the markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
