namespace Infrastructure.DataContract.ExternalSystem.NotificationRequest
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Enum;

    /// <summary>
    /// Abstract class of VirtualVisitRequestDataContract
    /// </summary>
    [KnownType(typeof(CreateVirtualVisitRequestDataContract))]
    [KnownType(typeof(DeleteVirtualVisitRequestDataContract))]
    [KnownType(typeof(RescheduleVirtualVisitRequestDataContract))]
    public abstract class VirtualVisitRequestDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets the organizer language
        /// </summary>
        public string OrganizerLanguageCode;

        /// <summary>
        /// Gets or sets the patient language
        /// </summary>
        public string GuestLanguageCode;

        /// <summary>
        /// Gets or sets the patient unique identifier
        /// </summary>
        public Guid PatientUniqueId;

        /// <summary>
        /// Gets or sets the link between a pharmacy and patient
        /// </summary>
        public Guid? PatientLinkGuid;

        /// <summary>
        /// Gets or sets the appointment ID
        /// </summary>
        public Guid AppointmentUniqueId;

        /// <summary>
        /// Gets or sets the DateTime In UTC corresponding to the start of the appointment
        /// </summary>
        public DateTime StartDateUtc;

        /// <summary>
        /// Gets or sets the DateTime In UTC corresponding to the end of the appointment
        /// </summary>
        public DateTime EndDateUtc;

        /// <summary>
        /// Gets or sets the patient notification
        /// </summary>
        public CommunicationRequestDataContract[] PatientCommunicationRequests;

        /// <summary>
        /// Gets or sets the notification for the in charge user account.
        /// </summary>
        public CommunicationRequestDataContract InChargeUserAccountNotification;

        /// <summary>
        /// Gets actions relating to the appointment
        /// </summary>
        public abstract VirtualVisitAction Action { get; }

        /// <summary>
        /// Gets virtual visit status.
        /// </summary>
        public abstract VirtualVisitStatus Status { get; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualVisitRequestDataContract"/> class.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        protected VirtualVisitRequestDataContract()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualVisitRequestDataContract"/> class.
        /// </summary>
        /// <param name="appointmentUniqueId">Virtual visit appointment unique identifier</param>
        /// <param name="patientUniqueId">Patient unique identifier</param>
        /// <param name="organizerLanguage">Organizer language code</param>
        /// <param name="guestLanguageCode">Guest language code</param>
        /// <param name="startDateUtc">DateTime In UTC corresponding to the start of the appointment</param>
        /// <param name="endDateUtc">DateTime In UTC corresponding to the end of the appointment</param>
        /// <param name="patientLinkGuid">GUID representing the link between a pharmacy and patient</param>
        /// <param name="patientCommunicationRequests">Request(s) for notification/communication with the patient</param>
        protected VirtualVisitRequestDataContract(
            Guid appointmentUniqueId,
            Guid patientUniqueId,
            Guid? patientLinkGuid,
            EnumLanguage organizerLanguage,
            EnumLanguage guestLanguageCode,
            DateTime startDateUtc,
            DateTime endDateUtc,
            CommunicationRequestDataContract[] patientCommunicationRequests)
        {
            // Both languages are stored as two-letter codes so that serialized requests carry
            // strings and not enum values.
            this.AppointmentUniqueId = appointmentUniqueId;
            this.OrganizerLanguageCode = organizerLanguage.ToTwoLetter();
            this.GuestLanguageCode = guestLanguageCode.ToTwoLetter();
            this.StartDateUtc = startDateUtc;
            this.EndDateUtc = endDateUtc;
            this.PatientUniqueId = patientUniqueId;
            this.PatientLinkGuid = patientLinkGuid;
            // The array reference is stored as given, not copied, and may be null;
            // InChargeUserAccountNotification is never set here and must be assigned by the
            // caller.
            this.PatientCommunicationRequests = patientCommunicationRequests;
        }

        #endregion
    }
}
