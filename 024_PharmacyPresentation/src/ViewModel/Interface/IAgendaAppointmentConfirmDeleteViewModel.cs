namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The popup view model that confirms deleting an agenda appointment.
    /// </summary>
    public interface IAgendaAppointmentConfirmDeleteViewModel : IConfirmationPopupViewModel
    {
    }
}
