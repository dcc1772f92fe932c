/*
 * Full work order record passed between tiers, extending DataContractBase. It groups ownership and
 * numbering, payment settings, delivery routing and address, status and blocking, audit fields,
 * and the child collections of notes, patients, notification recipients, deliveries and task
 * items. Two properties have no DataMember attribute and so are left out of serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Address;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Notification;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class WorkOrderDataContract : DataContractBase
    {
        /// <summary>
        /// The DataContract model is opt-in, so a property without DataMember is not serialized.
        /// TenantIdInternal exists only in the process that set it and reads 0 after
        /// deserialization.
        /// </summary>
        public short TenantIdInternal { get; set; }

        /// <summary>
        /// This is also not serialized, so a deserialized copy always reads false.
        /// </summary>
        public bool ProceededWithoutSignatureInternal { get; set; }

        [DataMember]
        public Guid? UserAccountGuid { get; set; }

        /// <summary>
        /// Typed as the base DataContractBase, while FullPatient holds a PatientDataContract. A
        /// derived instance here serializes only if the serializer knows its type, for example
        /// through KnownType.
        /// </summary>
        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public long WorkOrderNum { get; set; }

        [DataMember]
        public string AccountNum { get; set; }

        [DataMember]
        public WorkOrderSource Source { get; set; }

        [DataMember]
        public string ExternalReference { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public DateTime? DueDate { get; set; }

        [DataMember]
        public bool IsDueDateUserDefined { get; set; }

        [DataMember]
        public ARAccountType AccountType { get; set; }

        [DataMember]
        public ARPrePayMode? PrePayMode { get; set; }

        [DataMember]
        public decimal? MaxPaymentAmount { get; set; }

        [DataMember]
        public PatientPaymentCardDataContract PaymentCard { get; set; }

        [DataMember]
        public ARInvoiceDataContract CurrentInvoice { get; set; }

        [DataMember]
        public DeliveryRouteType? DeliveryRouteType { get; set; }

        [DataMember]
        public AddressDataContract DeliveryAddress { get; set; }

        [DataMember]
        public string DeliveryPhoneNumber { get; set; }

        [DataMember]
        public string DeliveryPhoneExtension { get; set; }

        [DataMember]
        public string DeliveryComment { get; set; }

        [DataMember]
        public DateTime? DeliveryShippedDate { get; set; }

        [DataMember]
        public DateTime? Blocked { get; set; }

        [DataMember]
        public WorkOrderStatus Status { get; set; }

        [DataMember]
        public DateTime? OutForShippingBulletinDismissedDate { get; set; }

        /// <summary>
        /// Also typed as DataContractBase, so the same known-type rule applies.
        /// </summary>
        [DataMember]
        public DataContractBase PreAuthorizedRefill { get; set; }

        [DataMember]
        public bool ForceValidation { get; set; }

        [DataMember]
        public Guid CreationUserUniqueId { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }

        [DataMember]
        public DateTime? ModificationDate { get; set; }

        [DataMember]
        public DateTime? Deleted { get; set; }

        [DataMember]
        public PharmacyLinkUserAccountDataContract PharmacyLinkUserAccount { get; set; }

        [DataMember]
        public PatientDataContract FullPatient { get; set; }

        /// <summary>
        /// TotalAmount is nullable, and DetailCount defaults to 0. Nothing in this class derives
        /// either value from the child collections.
        /// </summary>
        [DataMember]
        public decimal? TotalAmount { get; set; }

        [DataMember]
        public int DetailCount { get; set; }

        /// <summary>
        /// Every collection starts null and must be created before items are added.
        /// </summary>
        [DataMember]
        public List<WorkOrderNoteDataContract> Notes { get; set; }

        [DataMember]
        public List<WorkOrderPatientDataContract> WorkOrderPatients { get; set; }

        [DataMember]
        public List<NotificationRecipientDataContract> NotificationRecipients { get; set; }

        [DataMember]
        public List<WorkOrderDeliveryDataContract> Deliveries { get; set; }

        [DataMember]
        public TaskItemCollectionDataContract RxDataEntryTaskItems { get; set; }
    }
}
