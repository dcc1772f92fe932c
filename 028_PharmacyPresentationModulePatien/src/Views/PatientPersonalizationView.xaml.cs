/*
 * Code-behind for the patient personalization view; it only builds the layout defined in XAML
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientPersonalizationView.xaml
    /// </summary>
    public partial class PatientPersonalizationView : UserControl
    {
        public PatientPersonalizationView()
        {
            InitializeComponent();
        }
    }
}
