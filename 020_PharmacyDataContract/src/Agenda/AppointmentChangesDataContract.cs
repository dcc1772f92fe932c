/*
 * Describes a change to an appointment: the appointment itself, the action taken, an optional
 * action to use for notifications instead, and whether the change came from an online request.
 */
namespace Pharmacy.DataContract.Agenda
{
    using System.Runtime.Serialization;

    [DataContract]
    public class AppointmentChangesDataContract
    {
        [DataMember]
        public AppointmentDataContract Appointment { get; set; }

        [DataMember]
        public AppointmentAction AppointmentAction { get; set; }

        [DataMember]
        public AppointmentAction? AppointmentActionForNotificationOverride { get; set; }

        [DataMember]
        public bool InOnlineRequest { get; set; }
    }
}
