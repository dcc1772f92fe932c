namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Professional services of the patient file.
    /// </summary>
    public partial class PatientDetailProfessionalsServicesView
    {
        public PatientDetailProfessionalsServicesView()
        {
            InitializeComponent();
            // The DataContext is the patient composite's ProfessionalServiceGrid, handed by the region host.
        }
    }
}
