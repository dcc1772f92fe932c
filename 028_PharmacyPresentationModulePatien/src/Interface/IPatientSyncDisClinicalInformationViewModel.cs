namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// DIS synchronization pane of the patient's clinical information.
    /// </summary>
    public interface IPatientSyncDisClinicalInformationViewModel : IPatientSyncDisViewModel
    {
    }
}
