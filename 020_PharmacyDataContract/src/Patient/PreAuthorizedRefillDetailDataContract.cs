/*
 * Serializable detail line of a pre-authorized refill. It holds references to the parent refill
 * and its prescription, the days supply and filled quantity with a lock flag, audit fields,
 * Next-prefixed values, and prescription numbers and product descriptions. Clone and CopyTo mirror
 * the parent refill's pair, whose CopyTo calls Clone on each detail. References are rebuilt as new
 * DataContractBase objects, and all other members are assigned directly.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PreAuthorizedRefillDetailDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// The parent refill and the prescription are kept as bare DataContractBase references, not
        /// as the full types, so a detail does not embed its parent refill.
        /// </summary>
        [DataMember]
        public DataContractBase PreAuthorizedRefill { get; set; }

        [DataMember]
        public DataContractBase Prescription { get; set; }

        [DataMember]
        public short DaysSupply { get; set; }

        [DataMember]
        public decimal QtyFilled { get; set; }

        [DataMember]
        public bool QtyLocked { get; set; }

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
        public bool NextIncluded { get; set; }

        [DataMember]
        public bool NextAdded { get; set; }

        [DataMember]
        public decimal? NextQtyFilled { get; set; }

        [DataMember]
        public short? NextDaysSupply { get; set; }

        /// <summary>
        /// An RxNumber object, separate from the long RxNumber member below even though the names
        /// match.
        /// </summary>
        [DataMember]
        public RxNumber OriginalPrescriptionRxNumber { get; set; }

        [DataMember]
        public long RxNumber { get; set; }

        [DataMember]
        public long TxNumber { get; set; }

        [DataMember]
        public DateTime? ServiceDate { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string MedicationStrength { get; set; }

        [DataMember]
        public string MedicationForm { get; set; }

        #region ICloneable

        /// <summary>
        /// Always creates this exact type, so a derived class must override this method to keep its
        /// own type in copies.
        /// </summary>
        public virtual object Clone()
        {
            var result = new PreAuthorizedRefillDetailDataContract();
            CopyTo(result);
            return result;
        }

        /// <summary>
        /// The target must be non-null. The assignments are not in declaration order (TxNumber and
        /// ServiceDate come last), so check the whole member list when adding a member.
        /// </summary>
        public void CopyTo(PreAuthorizedRefillDetailDataContract preAuthorizedRefillDetail)
        {
            preAuthorizedRefillDetail.Id = Id;
            preAuthorizedRefillDetail.UniqueId = UniqueId;
            // Null references stay null; otherwise the copy gets new DataContractBase objects
            // built from them rather than the same instances.
            preAuthorizedRefillDetail.PreAuthorizedRefill = PreAuthorizedRefill != null ? new DataContractBase(PreAuthorizedRefill) : null;
            preAuthorizedRefillDetail.Prescription = Prescription != null ? new DataContractBase(Prescription) : null;
            preAuthorizedRefillDetail.DaysSupply = DaysSupply;
            preAuthorizedRefillDetail.QtyFilled = QtyFilled;
            preAuthorizedRefillDetail.QtyLocked = QtyLocked;
            preAuthorizedRefillDetail.CreationUserUniqueId = CreationUserUniqueId;
            preAuthorizedRefillDetail.CreationDate = CreationDate;
            preAuthorizedRefillDetail.ModificationUserUniqueId = ModificationUserUniqueId;
            preAuthorizedRefillDetail.ModificationDate = ModificationDate;
            preAuthorizedRefillDetail.Deleted = Deleted;
            preAuthorizedRefillDetail.NextIncluded = NextIncluded;
            preAuthorizedRefillDetail.NextAdded = NextAdded;
            preAuthorizedRefillDetail.NextQtyFilled = NextQtyFilled;
            preAuthorizedRefillDetail.NextDaysSupply = NextDaysSupply;
            // Assigned as it is, not rebuilt like the two references above.
            preAuthorizedRefillDetail.OriginalPrescriptionRxNumber = OriginalPrescriptionRxNumber;
            preAuthorizedRefillDetail.RxNumber = RxNumber;
            preAuthorizedRefillDetail.ProductName = ProductName;
            preAuthorizedRefillDetail.MedicationStrength = MedicationStrength;
            preAuthorizedRefillDetail.MedicationForm = MedicationForm;
            preAuthorizedRefillDetail.TxNumber = TxNumber;
            preAuthorizedRefillDetail.ServiceDate = ServiceDate;
        }

        #endregion ICloneable
    }
}
