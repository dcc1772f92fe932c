/*
 * Describes the notification sent when a prescription transfer completes. Constant message type,
 * subtype, notification type, escalation level 0 and version 1 select the template. Parameters
 * returns only the store name, formatted store phone and patient names taken from the inherited
 * CommunicationRequestDataContract members. The class adds no fields of its own, so the same
 * inputs always yield the same four values.
 */
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientRxTransferCompletedRequestDataContract : CommunicationRequestDataContract
    {
        #region Constructor

        /// <summary>
        /// Obsolete this constructor.  This constructor is available for serialization, but should not be used in code.
        /// The base constructor is needed to force any derived constructors to at least provide WebClientId from any call
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientRxTransferCompletedRequestDataContract() { }

        public PatientRxTransferCompletedRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings) { }

        #endregion

        #region Service Parameters

        /// <summary>
        /// RxUnfill is shared with the new-prescription request; the RxTransferCompleted subtype
        /// and notification type identify this message.
        /// </summary>
        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.RxUnfill;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.RxUnfill_RxTransferCompleted;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.RxTransferCompleted;

        public override int EscalationLevel => 0; // default to Channel 0 for PL


        /// <summary>
        /// Always 1, with no branching on the request's state.
        /// </summary>
        public override int Version
        {
            get
            {
                return 1;
            }
        }

		#endregion

		#region Service Parameters Impl

		/// <summary>
		/// Four entries in fixed order. The patient's first and last names become empty strings
		/// when null, while StoreName is sent as is and StorePhone goes through
		/// PhoneNumberFormatter. Each read allocates a new array.
		/// </summary>
		public override KeyValuePair<string, string>[] Parameters
        {
            get
            {
                return new KeyValuePair<string, string>[]
                {
                    new KeyValuePair<string, string>("StoreName", StoreName),
                    new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone)),
                    new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
                    new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty)
                };
            }
        }

		#endregion
	}
}
