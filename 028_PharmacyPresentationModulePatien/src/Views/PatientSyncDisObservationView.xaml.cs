/*
 * Observation user control; the constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientSyncDisObservationView : UserControl
    {
        public PatientSyncDisObservationView()
        {
            InitializeComponent();
        }
    }
}
