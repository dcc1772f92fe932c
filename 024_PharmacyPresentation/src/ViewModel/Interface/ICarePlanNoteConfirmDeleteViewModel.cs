namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The popup view model that confirms deleting a care plan note.
    /// </summary>
    public interface ICarePlanNoteConfirmDeleteViewModel : IConfirmationPopupViewModel
    {
    }
}
