/*
 * Serializable request for the notification recipients of one patient, identified by
 * PatientUniqueId. Through IPharmacyLinkTask it reports a fixed task progression type.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class GetPharmacyLinkPatientNotificationRecipientsRequestDataContract : DataContractBase, IPharmacyLinkTask
    {
        /// <summary>
        /// Get Type of task progress from IPharmacyLinkTask
        /// </summary>
        public TaskProgressionType TaskProgressionType
        {
            // Constant per class, so every instance reports the same progression type.
            get { return TaskProgressionType.GetPharmacyLinkPatientNotificationRecipients; }
        }

        /// <summary>
        /// The only DataMember; the computed TaskProgressionType is not serialized.
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }
    }
}
