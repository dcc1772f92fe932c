/*
 * WPF user control whose content is declared in XAML; this code-behind adds no behaviour.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientSyncDisVaccinationView.xaml
    /// </summary>
    public partial class PatientSyncDisVaccinationView : UserControl
    {
        public PatientSyncDisVaccinationView()
        {
            // Creates the elements declared in the XAML.
            InitializeComponent();
        }
    }
}
