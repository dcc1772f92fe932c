/*
 * Serializable pre-authorized refill for one patient. It holds a patient reference, the status and
 * service preferences, a recurrence rule with last and next operation dates, detail lines, audit
 * fields, and a second set of Next-prefixed values. Clone makes a new instance and fills it
 * through CopyTo. CopyTo assigns scalar members directly, rebuilds the patient reference as a new
 * DataContractBase and clones each detail line, so the copy's details can be edited without
 * changing the original's. Source is not a data member; it is derived from IsAutoRefill on every
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.TaskItem;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PreAuthorizedRefillDataContract : DataContractBase, ICloneable
    {
        #region ICloneable

        /// <summary>
        /// Always creates a base PreAuthorizedRefillDataContract, so a derived class must override
        /// this method to get a copy of its own type.
        /// </summary>
        public virtual object Clone()
        {
            var result = new PreAuthorizedRefillDataContract();
            CopyTo(result);
            return result;
        }

        /// <summary>
        /// Overwrites each member on the given target, which must be non-null. A member added to
        /// the class is dropped by Clone unless it is also assigned here.
        /// </summary>
        public void CopyTo(PreAuthorizedRefillDataContract preAuthorizedRefill)
        {
            preAuthorizedRefill.Id = Id;
            preAuthorizedRefill.UniqueId = UniqueId;
            // A null patient stays null; otherwise the copy gets a new DataContractBase built from
            // it instead of sharing the reference.
            preAuthorizedRefill.Patient = Patient != null ? new DataContractBase(Patient) : null;
            preAuthorizedRefill.Status = Status;
            preAuthorizedRefill.Comment = Comment;
            preAuthorizedRefill.UsePatientDefaultServicePreferences = UsePatientDefaultServicePreferences;
            preAuthorizedRefill.PrePayMode = PrePayMode;
            preAuthorizedRefill.MaxPaymentAmount = MaxPaymentAmount;
            preAuthorizedRefill.DeliveryRouteType = DeliveryRouteType;
            preAuthorizedRefill.RecurrenceType = RecurrenceType;
            preAuthorizedRefill.Recurrence = Recurrence;
            preAuthorizedRefill.LastOperation = LastOperation;
            preAuthorizedRefill.NextOperation = NextOperation;
            // Clones every detail through its own Clone into a new list. A null list stays null,
            // and an empty list becomes a new empty list.
            preAuthorizedRefill.PreAuthorizedRefillDetails = PreAuthorizedRefillDetails != null ? PreAuthorizedRefillDetails.Select(i => (PreAuthorizedRefillDetailDataContract)i.Clone()).ToList() : null;
            preAuthorizedRefill.CreationUserUniqueId = CreationUserUniqueId;
            preAuthorizedRefill.CreationDate = CreationDate;
            preAuthorizedRefill.ModificationUserUniqueId = ModificationUserUniqueId;
            preAuthorizedRefill.ModificationDate = ModificationDate;
            preAuthorizedRefill.Deleted = Deleted;
            preAuthorizedRefill.NextComment = NextComment;
            preAuthorizedRefill.NextContacted = NextContacted;
            preAuthorizedRefill.NextUsePatientDefaultServicePreferences = NextUsePatientDefaultServicePreferences;
            preAuthorizedRefill.NextPrePayMode = NextPrePayMode;
            preAuthorizedRefill.NextMaxPaymentAmount = NextMaxPaymentAmount;
            preAuthorizedRefill.NextDeliveryRouteType = NextDeliveryRouteType;
            preAuthorizedRefill.TorsaTroOID = TorsaTroOID;
            preAuthorizedRefill.IsAutoRefill = IsAutoRefill;
            preAuthorizedRefill.IsPersonnalized = IsPersonnalized;
        }

        #endregion ICloneable

        #region Members

        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public PreAuthorizedRefillStatus Status { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public bool UsePatientDefaultServicePreferences { get; set; }

        [DataMember]
        public ARPrePayMode? PrePayMode { get; set; }

        [DataMember]
        public decimal? MaxPaymentAmount { get; set; }

        [DataMember]
        public DeliveryRouteType? DeliveryRouteType { get; set; }

        [DataMember]
        public PreAuthorizedRefillRecurrenceType RecurrenceType { get; set; }

        /// <summary>
        /// CalcNewRefillSpecs reads this as a day count when RecurrenceType is DayBased, and as a
        /// day of the month capped at 28 when it is MonthBased.
        /// </summary>
        [DataMember]
        public short Recurrence { get; set; }

        [DataMember]
        public DateTime LastOperation { get; set; }

        [DataMember]
        public DateTime NextOperation { get; set; }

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
        public List<PreAuthorizedRefillDetailDataContract> PreAuthorizedRefillDetails { get; set; }

        /// <summary>
        /// The Next-prefixed members sit beside Comment and the preference, payment and route
        /// members. Each nullable one can stay unset on its own.
        /// </summary>
        [DataMember]
        public string NextComment { get; set; }

        [DataMember]
        public bool NextContacted { get; set; }

        [DataMember]
        public bool? NextUsePatientDefaultServicePreferences { get; set; }
        
        [DataMember]
        public ARPrePayMode? NextPrePayMode { get; set; }

        [DataMember]
        public decimal? NextMaxPaymentAmount { get; set; }

        [DataMember]
        public DeliveryRouteType? NextDeliveryRouteType { get; set; }

        [DataMember]
        public Guid? TorsaTroOID { get; set; }

        [DataMember]
        public bool IsAutoRefill { get; set; }

        [DataMember]
        public bool IsPersonnalized { get; set; }

        /// <summary>
        /// Without DataMember this property is not serialized. An IsAutoRefill of true gives
        /// PharmacyLinkPatientPortal, and false gives PharmacistAddition.
        /// </summary>
        public PreAuthorizedRefillSource Source
        {
            get { return IsAutoRefill ? PreAuthorizedRefillSource.PharmacyLinkPatientPortal : PreAuthorizedRefillSource.PharmacistAddition; }
        }
        #endregion Members
    }
}
