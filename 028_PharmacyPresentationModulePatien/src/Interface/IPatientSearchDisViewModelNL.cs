namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Patient search in the DIS of Newfoundland and Labrador.
    /// </summary>
    public interface IPatientSearchDisViewModelNL
    {
    }
}
