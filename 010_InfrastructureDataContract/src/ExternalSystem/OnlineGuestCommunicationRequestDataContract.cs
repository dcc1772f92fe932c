/*
 * Abstract base for notification requests that can be addressed to an online guest. It adds a
 * guest flag and a client reference, and SetOnlineGuest switches both on together.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public abstract class OnlineGuestCommunicationRequestDataContract : CommunicationRequestDataContract,
        ICommunicationRequestSetOnlineGuestAttribute
    {
        [DataMember] public bool IsOnlineGuest;
        [DataMember] public string AppointmentClientReference;

        [Obsolete("Do not use this constructor, only for serialization")]
        public OnlineGuestCommunicationRequestDataContract()
        {
        }

        protected OnlineGuestCommunicationRequestDataContract(
            CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        public void SetOnlineGuest(string appointmentClientReference)
        {
            // Sets the flag, the template variation and the reference in one step, so subclasses
            // that branch on IsOnlineGuest see all three agree; the class offers no way to clear
            // them again.
            IsOnlineGuest = true;
            Variation = PatientCommunicationNotificationTemplateVariation.OnlineGuest;
            AppointmentClientReference = appointmentClientReference;
        }
    }
}
