namespace Infrastructure.DataContract.ExternalSystem.NotificationRequest
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Enum;

    /// <summary>
    /// Data Contract of a rescheduled virtual visit
    /// </summary>
    public class RescheduleVirtualVisitRequestDataContract : VirtualVisitRequestDataContract
    {
        /// <summary>
        /// Gets or sets the DateTime In UTC on which the appointment had started before it got rescheduled
        /// </summary>
        public DateTime OldStartDateUtc;

        /// <summary>
        /// Gets or sets the DateTime In UTC on which the appointment had ended before it got rescheduled
        /// </summary>
        public DateTime OldEndDateUtc;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RescheduleVirtualVisitRequestDataContract"/> class.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public RescheduleVirtualVisitRequestDataContract()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RescheduleVirtualVisitRequestDataContract"/> class.
        /// </summary>
        /// <param name="appointmentUniqueId">Virtual visit appointment unique identifier</param>
        /// <param name="patientUniqueId">Patient unique identifier</param>
        /// <param name="organizerLanguage">Organizer language code</param>
        /// <param name="guestLanguageCode">Guest language code</param>
        /// <param name="startDateUtc">DateTime In UTC corresponding to the start of the appointment</param>
        /// <param name="endDateUtc">DateTime In UTC corresponding to the end of the appointment</param>
        /// <param name="oldStartDateUtc">DateTime In UTC corresponding to the start of the appointment, prior to reschedule</param>
        /// <param name="oldEndDateUtc">DateTime In UTC corresponding to the end of the appointment, prior to reschedule</param>
        /// <param name="patientLinkGuid">GUID representing the link between a pharmacy and patient</param>
        /// <param name="patientCommunicationRequests">Request(s) for notification/communication with the patient</param>
        public RescheduleVirtualVisitRequestDataContract(
            Guid appointmentUniqueId,
            Guid patientUniqueId,
            Guid? patientLinkGuid,
            EnumLanguage organizerLanguage,
            EnumLanguage guestLanguageCode,
            DateTime startDateUtc,
            DateTime endDateUtc,
            DateTime oldStartDateUtc,
            DateTime oldEndDateUtc,
            CommunicationRequestDataContract[] patientCommunicationRequests)
            : base(appointmentUniqueId, patientUniqueId, patientLinkGuid, organizerLanguage, guestLanguageCode, startDateUtc, endDateUtc, patientCommunicationRequests)
        {
            // The base constructor has already filled the new times; only the times from before
            // the reschedule are set here.
            this.OldStartDateUtc = oldStartDateUtc;
            this.OldEndDateUtc = oldEndDateUtc;
        }

        #endregion

        /// <summary>
        /// Gets the virtual visit action
        /// </summary>
        public override VirtualVisitAction Action
        {
            get
            {
                // Fixed for this type: a rescheduled visit reports the Reschedule action.
                return VirtualVisitAction.Reschedule;
            }
        }

        /// <summary>
        /// Gets the status of the virtual visit
        /// </summary>
        public override VirtualVisitStatus Status
        {
            get
            {
                // A rescheduled visit is still booked, so its status stays Scheduled and is not
                // cancelled.
                return VirtualVisitStatus.Scheduled;
            }
        }
    }
}
