namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Patient search in the DIS of Quebec.
    /// </summary>
    public interface IPatientSearchDisViewModelQC
    {
    }
}
