namespace Infrastructure.DataContract.ExternalSystem.NotificationRequest
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Enum;

    /// <summary>
    /// Data Contract of a Reschedule <see cref="AppointmentNotificationRequestDataContract"/>
    /// </summary>
    public class RescheduleAppointmentNotificationRequestDataContract : AppointmentNotificationRequestDataContract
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
        /// Initializes a new instance of the <see cref="RescheduleAppointmentNotificationRequestDataContract"/> class.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public RescheduleAppointmentNotificationRequestDataContract()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RescheduleAppointmentNotificationRequestDataContract"/> class.
        /// </summary>
        /// <param name="patientUniqueId">Unique ID to the patient</param>
        /// <param name="patientLanguageCode">Language of the patient</param>
        /// <param name="startDateUtc">DateTime In UTC corresponding to the start of the appointment</param>
        /// <param name="endDateUtc">DateTime In UTC corresponding to the end of the appointment</param>
        /// <param name="oldStartDateUtc">DateTime In UTC corresponding to the start of the appointment, prior to reschedule</param>
        /// <param name="oldEndDateUtc">DateTime In UTC corresponding to the end of the appointment, prior to reschedule</param>
        /// <param name="patientCommunicationRequests">Request for notification/communication with the patient</param>
        public RescheduleAppointmentNotificationRequestDataContract(Guid patientUniqueId, EnumLanguage patientLanguageCode, DateTime startDateUtc, DateTime endDateUtc, DateTime oldStartDateUtc, DateTime oldEndDateUtc, CommunicationRequestDataContract[] patientCommunicationRequests)
            : base(patientUniqueId, patientLanguageCode, startDateUtc, endDateUtc, patientCommunicationRequests)
        {
            // The old start and end times are kept beside the new ones so that the message can
            // show both the previous slot and the new one.
            this.OldStartDateUtc = oldStartDateUtc;
            this.OldEndDateUtc = oldEndDateUtc;
        }

        #endregion

        /// <summary>
        /// Gets actions relating to the appointment
        /// </summary>
        public override AppointmentNotificationAction Action
        {
            get
            {
                // Always Reschedule for this type, so the action does not need to be serialized to
                // be known.
                return AppointmentNotificationAction.Reschedule;
            }
        }
    }
}
