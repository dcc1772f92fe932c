namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientVaccinationView.xaml
    /// </summary>
    public partial class PatientVaccinationView
    {
        public PatientVaccinationView()
        {
            // Creates the named grid and columns declared in the XAML.
            InitializeComponent();
        }
    }
}
