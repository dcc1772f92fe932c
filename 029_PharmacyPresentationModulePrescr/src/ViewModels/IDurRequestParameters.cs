namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// A DUR request: partial (one service, alerts may be accepted), complete (the whole patient
    /// file) or custom (a prebuilt request contract); the worker runs each by its type.
    /// </summary>
    public interface IDurRequestParameters
    {
    }
}
