namespace Pharmacy.Presentation.Module.Patient.Interface
{
    /// <summary>
    /// List of the patients consulted lately, shown from the shell.
    /// </summary>
    public interface IRecentPatientHistoryViewModel
    {
    }
}
