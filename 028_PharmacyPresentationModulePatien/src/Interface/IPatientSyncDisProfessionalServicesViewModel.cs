namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// DIS synchronization pane of the patient's professional services.
    /// </summary>
    public interface IPatientSyncDisProfessionalServicesViewModel : IPatientSyncDisViewModel
    {
    }
}
