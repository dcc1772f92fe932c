namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Parameters of a patient merge: the source and destination patients.
    /// </summary>
    public interface IPatientMergeParametersViewModel
    {
    }
}
