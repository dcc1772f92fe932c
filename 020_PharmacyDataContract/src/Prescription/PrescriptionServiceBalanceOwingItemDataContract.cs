/*
 * Serializable record of one balance owing for a prescription service: release mode and charge
 * choices, ordering and receipt details, issued quantity, delivery data, six signatures, and
 * cached product data. Validation attributes limit string lengths, check UTC dates and keep
 * QtyIssued non-negative. Clone copies every property and clones each signature separately. Equals
 * compares only the fields that describe the balance owing itself and leaves out identifiers,
 * QtyIssuedIsNull, ARDetailId, WorkOrderReleaseMode and the product data.
 * PrescriptionServiceBalanceOwingItemDataContractExtensions builds totals, status, display text
 * and the final release mode from these items.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Ressource.Prescription;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionServiceBalanceOwingItemDataContract : DataContractBase, ICloneable, IEquatable<PrescriptionServiceBalanceOwingItemDataContract>
    {
        /// <summary>
        /// Has no DataMember attribute, so it is not serialized, but Clone copies it and Equals
        /// ignores it.
        /// </summary>
        public long InternalPrescriptionServiceId { get; set; }

        [DataMember]
        public BalanceOwingReleaseMode? ReleaseMode { get; set; }

        [DataMember]
        public bool? Charge { get; set; }

        [DataMember]
        public bool PatientInformed { get; set; }

        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime? DateOrdered { get; set; }

        /// <summary>
        /// Supplier, OrderNumber and Comment pass through NullStringLengthValidator with limits of
        /// 50, 50 and 250 characters.
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(50, true, true, MessageTemplate = "NullStringLengthValidator")]
        public string Supplier { get; set; }

        [DataMember]
        [NullStringLengthValidator(50, true, true, MessageTemplate = "NullStringLengthValidator")]
        public string OrderNumber { get; set; }

        [DataMember]
        public bool ProductReceived { get; set; }

        /// <summary>
        /// A byte, so its values run from 0 to 255. Both Clone and Equals include it.
        /// </summary>
        [DataMember]
        public byte DeliveryIndex { get; set; }

        /// <summary>
        /// Accepts values from 0.0 up to the stated upper bound, both ends inclusive, and reports
        /// the QtyIssuedInvalid resource message otherwise. TotalQtyIssued in the extensions sums
        /// this value.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Inclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, false, ErrorMessageResourceType = typeof(PrescriptionServiceBalanceOwingItemDataContractRes), ErrorMessageResourceName = "QtyIssuedInvalid")]
        public decimal QtyIssued { get; set; }

        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime? DeliveryDate { get; set; }

        [DataMember]
        [NullStringLengthValidator(250, true, true, MessageTemplate = "NullStringLengthValidator")]
        public string Comment { get; set; }

        [DataMember]
        public SignatureDataContract DeliverySignature { get; set; }
        
        [DataMember]
        public SignatureDataContract ContentContainerValidationSignature { get; set; }

        [DataMember]
        public SignatureDataContract AdditionalDetailsSignature { get; set; }

        [DataMember]
        public SignatureDataContract ProductOrderedSignature { get; set; }

        [DataMember]
        public SignatureDataContract PatientInformedSignature { get; set; }

        [DataMember]
        public SignatureDataContract ProductReceivedSignature { get; set; }

        [DataMember]
        public long? ARDetailId { get; set; }

        /// <summary>
        /// When set, FinalReleaseMode returns it in place of the mapped ReleaseMode.
        /// </summary>
        [DataMember]
        public DeliveryRouteType? WorkOrderReleaseMode { get; set; }

        /// <summary>
        /// Not serialized. QtyIssued itself is a non-nullable decimal, so this flag is the only
        /// record of a missing quantity. Clone copies it, but Equals does not compare it.
        /// </summary>
        public bool QtyIssuedIsNull { get; set; }

        /// <summary>
        /// Product Data
        /// </summary>
        [DataMember]
        public Guid? ProductPackUniqueId { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string MedicationGenericName { get; set; }

        [DataMember]
        public string MedicationStrength { get; set; }

        [DataMember]
        public string MedicationForm { get; set; }

        [DataMember]
        public Guid? ProductUniqueId { get; set; }

        [DataMember]
        public decimal? PackSizeQuantity { get; set; }

        [DataMember]
        public PackSizeLevel? PackSizeLevel { get; set; }

        [DataMember]
        public InventorySource? InventorySource { get; set; }

        /// <summary>
        /// Copies Id and UniqueId as well, so the clone keeps the source's identity until
        /// ResetUniqueId clears it. Each signature is cloned through its own Clone, and a null
        /// signature stays null.
        /// </summary>
        public object Clone()
        {
            return new PrescriptionServiceBalanceOwingItemDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                InternalPrescriptionServiceId = InternalPrescriptionServiceId,
                ReleaseMode = ReleaseMode,
                Charge = Charge,
                PatientInformed = PatientInformed,
                DateOrdered = DateOrdered,
                Supplier = Supplier,
                OrderNumber = OrderNumber,
                ProductReceived = ProductReceived,
                DeliveryIndex = DeliveryIndex,
                QtyIssued = QtyIssued,
                QtyIssuedIsNull = QtyIssuedIsNull,
                DeliveryDate = DeliveryDate,
                Comment = Comment,
                DeliverySignature = (SignatureDataContract)DeliverySignature?.Clone(),
                ContentContainerValidationSignature = (SignatureDataContract)ContentContainerValidationSignature?.Clone(),
                AdditionalDetailsSignature = (SignatureDataContract)AdditionalDetailsSignature?.Clone(),
                ProductOrderedSignature = (SignatureDataContract)ProductOrderedSignature?.Clone(),
                PatientInformedSignature = (SignatureDataContract)PatientInformedSignature?.Clone(),
                ProductReceivedSignature = (SignatureDataContract)ProductReceivedSignature?.Clone(),
                ARDetailId = ARDetailId,
                WorkOrderReleaseMode = WorkOrderReleaseMode,
                // Product Data
                ProductPackUniqueId = ProductPackUniqueId,
                ProductIdentifier = ProductIdentifier,
                ProductName = ProductName,
                MedicationGenericName = MedicationGenericName,
                MedicationStrength = MedicationStrength,
                MedicationForm = MedicationForm,
                ProductUniqueId = ProductUniqueId,
                PackSizeQuantity = PackSizeQuantity,
                PackSizeLevel = PackSizeLevel,
                InventorySource = InventorySource
            };
        }

        /// <summary>
        /// The argument must not be null, because its members are read directly. Strings use
        /// ordinal ==, and decimals compare by value, so a QtyIssued of 1.0 equals 1.00. Signatures
        /// are compared through SignatureDataContract.Equals.
        /// </summary>
        public bool Equals(PrescriptionServiceBalanceOwingItemDataContract balanceOwingItem)
        {
            return ReleaseMode == balanceOwingItem.ReleaseMode &&
                   Charge == balanceOwingItem.Charge &&
                   PatientInformed == balanceOwingItem.PatientInformed &&
                   DateOrdered == balanceOwingItem.DateOrdered &&
                   Supplier == balanceOwingItem.Supplier &&
                   OrderNumber == balanceOwingItem.OrderNumber &&
                   ProductReceived == balanceOwingItem.ProductReceived &&
                   DeliveryIndex == balanceOwingItem.DeliveryIndex &&
                   QtyIssued == balanceOwingItem.QtyIssued &&
                   DeliveryDate == balanceOwingItem.DeliveryDate &&
                   Comment == balanceOwingItem.Comment &&
                   SignatureDataContract.Equals(DeliverySignature, balanceOwingItem.DeliverySignature) &&
                   SignatureDataContract.Equals(ContentContainerValidationSignature, balanceOwingItem.ContentContainerValidationSignature) &&
                   SignatureDataContract.Equals(AdditionalDetailsSignature, balanceOwingItem.AdditionalDetailsSignature) &&
                   SignatureDataContract.Equals(ProductOrderedSignature, balanceOwingItem.ProductOrderedSignature) &&
                   SignatureDataContract.Equals(PatientInformedSignature, balanceOwingItem.PatientInformedSignature) &&
                   SignatureDataContract.Equals(ProductReceivedSignature, balanceOwingItem.ProductReceivedSignature);
        }
    }
}
