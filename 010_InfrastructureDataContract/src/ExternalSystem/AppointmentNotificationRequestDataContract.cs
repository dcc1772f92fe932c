/*
 * Defines the appointment notification request: it carries a patient's identity, language and UTC
 * time window, plus the communication requests to send, with one concrete subclass per action. The
 * abstract base stores the shared data and leaves Action to each subclass, so a consumer can
 * branch on Action after deserializing. The KnownType attributes tell the data contract serializer
 * which derived types may appear where the base type is declared.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Patient;
using System;
using System.Runtime.Serialization;


namespace Infrastructure.DataContract.ExternalSystem
{
    [KnownType(typeof(CreateAppointmentNotificationRequestDataContract))]
    [KnownType(typeof(RescheduleAppointmentNotificationRequestDataContract))]
    [KnownType(typeof(CancelAppointmentNotificationRequestDataContract))]
    public abstract class AppointmentNotificationRequestDataContract : DataContractBase
    {
        /// <summary>
        /// The language is held as the string produced by ToTwoLetter, not as the EnumLanguage
        /// value.
        /// </summary>
        public String PatientLanguageCode;
        public Guid PatientUniqueId;

        /// <summary>
        /// These times are UTC, unlike the local start and end fields on the individual
        /// communication request contracts.
        /// </summary>
        public DateTime StartDateUtc;
        public DateTime EndDateUtc;       

        /// <summary>
        /// The array passed to the constructor is stored by reference, so later changes the caller
        /// makes to its elements are visible here.
        /// </summary>
        public CommunicationRequestDataContract[] PatientCommunicationRequests;

        public abstract AppointmentNotificationAction Action
        {
            get;
        }

        [Obsolete("Do not use this constructor, only for serialization")]  //Needed if you dont have a public constructor, for deserialization
        protected AppointmentNotificationRequestDataContract() { }
        protected AppointmentNotificationRequestDataContract(Guid patientUniqueId, EnumLanguage patientLanguageCode, DateTime startDateUtc, DateTime endDateUtc, CommunicationRequestDataContract[] patientCommunicationRequests)
        {
            // The language enum is converted once, at construction. The deserialization
            // constructor leaves this string null until the serializer fills it.
            PatientLanguageCode = PatientLanguageCode = patientLanguageCode.ToTwoLetter();
            StartDateUtc = startDateUtc;
            EndDateUtc = endDateUtc;
            PatientUniqueId = patientUniqueId;
            PatientCommunicationRequests = patientCommunicationRequests;
        }
    }

    public class CreateAppointmentNotificationRequestDataContract : AppointmentNotificationRequestDataContract
    {
        [Obsolete("Do not use this constructor, only for serialization")]  //Needed if you dont have a public constructor, for deserialization
        public CreateAppointmentNotificationRequestDataContract() { }
        public CreateAppointmentNotificationRequestDataContract(Guid patientUniqueId, EnumLanguage patientLanguageCode, DateTime startDateUtc, DateTime endDateUtc, CommunicationRequestDataContract[] patientCommunicationRequests) :
            base(patientUniqueId, patientLanguageCode, startDateUtc, endDateUtc, patientCommunicationRequests)
        {

        }
        /// <summary>
        /// This is fixed to Create, and it is the only thing that distinguishes this subclass from
        /// the cancel subclass, whose constructor is identical.
        /// </summary>
        public override AppointmentNotificationAction Action => AppointmentNotificationAction.Create;

    }

    public class CancelAppointmentNotificationRequestDataContract : AppointmentNotificationRequestDataContract
    {
        [Obsolete("Do not use this constructor, only for serialization")]  //Needed if you dont have a public constructor, for deserialization
        public CancelAppointmentNotificationRequestDataContract() { }
        public CancelAppointmentNotificationRequestDataContract(Guid patientUniqueId, EnumLanguage patientLanguageCode, DateTime startDateUtc, DateTime endDateUtc, CommunicationRequestDataContract[] patientCommunicationRequests) :
            base(patientUniqueId, patientLanguageCode, startDateUtc, endDateUtc, patientCommunicationRequests)
        {

        }
        /// <summary>
        /// This is fixed to Cancel; the constructor arguments are passed to the base unchanged.
        /// </summary>
        public override AppointmentNotificationAction Action => AppointmentNotificationAction.Cancel;
    }
}
