namespace Pharmacy.Presentation.Module.Agenda.Services
{
    /// <summary>
    /// Service that listens for agenda appointment notifications and shows each one that concerns
    /// the active user; it works from its construction on, so it has no members to call.
    /// </summary>
    public interface IAppointmentNotificationService
    {
    }
}
