/*
 * Lets a communication request store an online guest's appointment client reference.
 */
namespace Infrastructure.DataContract.ExternalSystem.Interface
{
    public interface ICommunicationRequestSetOnlineGuestAttribute
    {
        void SetOnlineGuest(string appointmentClientReference);
    }
}
