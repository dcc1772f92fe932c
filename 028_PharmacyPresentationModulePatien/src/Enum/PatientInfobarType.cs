namespace Pharmacy.Presentation.Module.Patient.Enum
{
    /// <summary>
    /// The tabs of the patient detail screen that the composite selects by index
    /// (DetailsSelectedTabIndex); the values are the tab positions in PatientDetailCompositeView.
    /// </summary>
    public enum PatientInfobarType
    {
        Summary = 0,
        Picture = 11
    }
}
