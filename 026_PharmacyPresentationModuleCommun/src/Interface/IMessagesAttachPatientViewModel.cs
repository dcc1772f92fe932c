namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The patient search popup that links the selected messages to a patient.
    /// </summary>
    public interface IMessagesAttachPatientViewModel : ISearchPatientViewModel
    {
    }
}
