using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;

namespace Infrastructure.DataContract.ExternalSystem
{
    /// <summary>
    /// Builds the order-submitted message and carries the work order id into the template values;
    /// the id is set after construction through SetWorkOrderAttributes.
    /// </summary>
    public class PatientOrderSubmittedToPharmacyRequestDataContract : CommunicationRequestDataContract, ICommunicationRequestWorkOrderAttribute
    {
        #region Constructor

        /// <summary>
        /// Obsolete this constructor.  This constructor is available for serialization, but should not be used in code.
        /// The base constructor is needed to force any derived constructors to at least provide WebClientId from any call
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientOrderSubmittedToPharmacyRequestDataContract() { }

        public PatientOrderSubmittedToPharmacyRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings) { }

        #endregion

        #region Service Parameters

        /// <summary>
        /// Only this request in the set overrides Variation, choosing the user-account variant of
        /// the template.
        /// </summary>
        public override PatientCommunicationNotificationTemplateVariation Variation => PatientCommunicationNotificationTemplateVariation.UserAccount;

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.RxWorkflow;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.RxWorkflow_PharmacyLinkOrderSubmittedToPharmacy;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.OrderSubmittedToPharmacy;

        public override int EscalationLevel => 0; // default to Channel 0 for PL


        /// <summary>
        /// Fixed at 1 whatever the settings, so this message always goes out on template version 1.
        /// </summary>
        public override int Version
        {
            get
            {
                // We will always notify this user regardless of rules setup so will leave notification to always send.
                // Should be at least Version 1 for a UserAccount that will receive external notification.

                return 1;
            }
        }
        public string WorkOrderId;

		#endregion

		#region Service Parameters Impl

		/// <summary>
		/// Keys must match the placeholder names in the template. FirstName is sent twice, as
		/// PatFirstName and as UserAccountFirstName. A null name or work order id becomes an empty
		/// string, but StoreName is passed as it is and may be null.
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
                    new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
                    new KeyValuePair<string, string>("UserAccountFirstName", FirstName ?? string.Empty),
                    new KeyValuePair<string, string>("WorkOrderId", WorkOrderId ?? string.Empty)
                };
            }
        }

        #endregion

        #region API

        /// <summary>
        /// Holds the work order id until Parameters is read. If this is never called, the
        /// WorkOrderId value is empty.
        /// </summary>
        public void SetWorkOrderAttributes(string workOrderId)
        {
            this.WorkOrderId = workOrderId;
        }

        #endregion

    }
}
