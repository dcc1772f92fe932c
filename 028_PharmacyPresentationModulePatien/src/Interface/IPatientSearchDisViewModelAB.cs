namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Patient search in the DIS of Alberta.
    /// </summary>
    public interface IPatientSearchDisViewModelAB
    {
    }
}
