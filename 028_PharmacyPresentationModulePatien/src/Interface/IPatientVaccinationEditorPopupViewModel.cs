namespace Pharmacy.Presentation.Module.Patient.Interface
{
    /// <summary>
    /// Vaccination editor shown in the add vaccine popup.
    /// </summary>
    public interface IPatientVaccinationEditorPopupViewModel : IPatientVaccinationEditorViewModel
    {
    }
}
