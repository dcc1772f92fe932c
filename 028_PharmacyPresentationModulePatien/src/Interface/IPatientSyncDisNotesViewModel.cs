namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// DIS synchronization pane of the patient's notes.
    /// </summary>
    public interface IPatientSyncDisNotesViewModel : IPatientSyncDisViewModel
    {
    }
}
