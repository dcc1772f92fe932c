namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The patient search that links the chosen patient to the selected messages.
    /// </summary>
    public interface IMessagesAttachPatientViewModel : ISearchPatientViewModel
    {
    }
}
