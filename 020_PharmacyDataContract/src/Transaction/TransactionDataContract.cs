/*
 * Declares the contracts for scheduled transactions: a base record tying an operation to a target,
 * a patient and a prescription, a balance owing subtype, search parameters, grouped search
 * results, per-category counts, a change notification and the response to a scheduling request. It
 * also holds the argument types used to start prescribing accepted ERar prescriptions and a plain
 * holder grouping a sale, a prescription service and a patient. Types marked with DataContract
 * expose only their DataMember properties to the data contract serializer.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Notification;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction.Enum;
using Infrastructure.DataContract.Commerce;
using PatientDataContract = Pharmacy.DataContract.Patient.PatientDataContract;
using PrescriptionServiceDataContract = Pharmacy.DataContract.Prescription.PrescriptionServiceDataContract;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Scheduled transaction that also carries issuance figures for a prescription with a balance
    /// owing; the KnownType and XmlInclude attributes on the base type let instances of it travel
    /// where ScheduledTransactionDataContract is declared, under both the data contract and XML
    /// serializers.
    /// </summary>
    [DataContract]
    public class BalanceOwingTransactionDataContract : ScheduledTransactionDataContract
    {

        /// <summary>
        /// Issuance
        /// </summary>
        [DataMember]
        public long TxNumber { get; set; }

        /// <summary>
        /// Nullable, unlike BalanceOwingTotalQtyIssued, so a missing quantity stays distinguishable
        /// from zero.
        /// </summary>
        [DataMember]
        public decimal? QtyIssued { get; set; }

        [DataMember]
        public decimal BalanceOwingTotalQtyIssued { get; set; }

        [DataMember]
        public string MedicationStrength { get; set; }

        [DataMember]
        public string MedicationForm { get; set; }

        [DataMember]
        public Guid? ProductUniqueId { get; set; }

        [DataMember]
        public DateTime WrittenDate { get; set; }

        [DataMember]
        public PrescriptionServiceBalanceOwingItemDataContract LastBalanceOwing { get; set; }
    }

    /// <summary>
    /// Has no DataContract or DataMember attributes, so it is a plain grouping of a sale, its
    /// prescription service and its patient.
    /// </summary>
    public class PharmacyTransactionDataContract
    {
        public SalesDetailsDataContract SaleDetail { get; set; }
        public PrescriptionServiceDataContract PrescriptionService { get; set; }
        public PatientDataContract Patient { get; set; }

    }
    #region StartPrescribeAcceptedERarPrescription

    /// <summary>
    /// Is itself the list of prescriptions, with the patient they belong to as an extra property.
    /// </summary>
    [DataContract]
    public class StartPrescribeAcceptedERarPrescription : List<PrescribeAcceptedERarPrescriptionDataContract>
    { 
        [DataMember]
        public PatientDataContract Patient { get; set; }
    }

    /// <summary>
    /// Carries the same kind of prescriptions as a list property and names the patient by
    /// identifier only, rather than by the full patient record that
    /// StartPrescribeAcceptedERarPrescription holds.
    /// </summary>
    [DataContract]
    public class StartPrescribeAcceptedERarPrescriptionWorkflowArgument : DataContractBase
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public List<PrescribeAcceptedERarPrescriptionDataContract> Prescriptions { get; set; }
        
    }
    #endregion
    /// <summary>
    /// Scheduled Transaction Category DataContract
    /// </summary>
    public class ScheduledTransactionCountResultDataContract : DataContractBase
    {
        #region Properties

        /// <summary>
        /// Keyed by category with one count per key; indexing a category that is absent throws
        /// KeyNotFoundException, so TryGetValue is the way to read one that may be missing.
        /// </summary>
        public Dictionary<TransactionCategory,int> Counts
        {
            get;
            set;
        }

        #endregion
    }

    [DataContract]
    public class ScheduledTransactionNotificationDataContract : PharmacyNotificationDataContract
    {
        #region Properties

        /// <summary>
        /// Fixed by the override, so every instance of this type reports
        /// ScheduledTransactionChanged.
        /// </summary>
        [DataMember]
        public override PharmacyNotificationType PharmacyNotificationType => PharmacyNotificationType.ScheduledTransactionChanged;

        [DataMember]
        public TransactionCategory Category { get; set; }

        [DataMember]
        public int PendingWaitingActionCount { get; set; }

        #endregion

    }

    /// <summary>
    /// Represents Scheduled Transaction Search Parameters DataContract
    /// </summary>
    [DataContract]
    public class ScheduledTransactionSearchParamDataContract : DataContractBase
    {
        #region Properties

        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        [DataMember]
        public TransactionCategory Category { get; set; }

        [DataMember]
        public bool FullLoading { get; set; }

        [DataMember]
        public bool IgnoreDate { get; set; }

        [DataMember]
        public bool IncludeDeleted { get; set; }

        [DataMember]
        public int? SearchIndex { get; set; }

        [DataMember]
        public bool ExcludeDeceasedPatient { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents Scheduled Transaction DataContract
    /// </summary>
    [DataContract]
    [KnownType(typeof(BalanceOwingTransactionDataContract))]
    [XmlInclude(typeof(BalanceOwingTransactionDataContract))]
    public class ScheduledTransactionDataContract : DataContractBase
    {
        #region Properties

        /// <summary>
        /// The same TransactionCategory type also appears in the search parameters, search results,
        /// counts and notification types in this file.
        /// </summary>
        [DataMember]
        public TransactionCategory Category { get; set; }

        [DataMember]
        public TransactionOperation Operation { get; set; }

        /// <summary>
        /// Identifies the target only together with TargetType; the identifier alone does not say
        /// which kind of record it points to.
        /// </summary>
        [DataMember]
        public Guid TargetUniqueId { get; set; }

        [DataMember]
        public TransactionTargetType TargetType { get; set; }

        [DataMember]
        public DateTime ScheduledOn { get; set; }

        [DataMember]
        public DateTime? ServiceDate { get; set; }

        /// <summary>
        /// Options are kept as a string; this type neither parses nor validates it.
        /// </summary>
        [DataMember]
        public string SerializedOptions { get; set; }

        [DataMember]
        public StringDataContract TargetDescription { get; set; }

        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid? CreatedByUniqueId { get; set; }
        
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        /// <summary>
        /// Distinct from Status below; both use RecordStatus, so the two can differ and must not be
        /// swapped.
        /// </summary>
        [DataMember]
        public RecordStatus ServiceStatus { get; set; }
        
        [DataMember]
        public long RxNumber { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string HealthProfessional { get; set; }

        [DataMember]
        public Guid PrescriptionSpecificUniqueId { get; set; }
        
        [DataMember]
        public RecordStatus Status { get; set; }

        /// <summary>
        /// This is the User who changed the status the latest
        /// </summary>
        [DataMember]
        public Guid? StatusUserUniqueId { get; set; }

        /// <summary>
        /// This is the Date when the user change the status the latest
        /// </summary>
        [DataMember]
        public DateTime? StatusDateTime { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents Scheduled Transaction DataContract
    /// </summary>
    [DataContract]
    public class ScheduledTransactionSearchResultDataContract : DataContractBase
    {
        #region Properties

        
        [DataMember]
        public PatientSummaryDataContract PatientSummary { get; set; }

        [DataMember]
        public TransactionCategory Category { get; set; }

        /// <summary>
        /// Items may be BalanceOwingTransactionDataContract instances, which the known type
        /// declared on ScheduledTransactionDataContract lets the serializer read back.
        /// </summary>
        [DataMember]
        public List<ScheduledTransactionDataContract> Items { get; set; }


        [DataMember]
        public bool IncludeDeletedServiceDetail { get; set; }

        [DataMember]
        public bool IsDisabled { get; set; }

        [DataMember]
        public string ExtraTitleMessage { get; set; }

        [DataMember]
        public bool IsPatientLinkedToDis { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents a Schedule Response Message
    /// </summary>
    [DataContract]
    public class ScheduleResponse : DataContractBase
    {
        #region Constructors

        /// <summary>
        /// Leaves Result at its enum default.
        /// </summary>
        public ScheduleResponse() { }

        /// <summary>
        /// Convenience constructor for returning a result directly.
        /// </summary>
        public ScheduleResponse(TransactionScheduleResult result)
        {
            Result = result;
        }

        #endregion
        #region Properties

        [DataMember]
        public TransactionScheduleResult Result { get; set; }

        #endregion
    }

}
