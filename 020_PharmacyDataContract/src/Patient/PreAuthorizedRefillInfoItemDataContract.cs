/*
 * Serializable working row for one prescription within a pre-authorized refill. It holds the
 * prescription service, due date, filled and on-hand quantities, refill and next-service values,
 * alerts and inclusion flags. The extension methods read and write these values to compute refill
 * quantities and days supply.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PreAuthorizedRefillInfoItemDataContract
    {
        [DataMember]
        public Guid? PreAuthorizedRefillDetailUniqueId { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        [DataMember]
        public DateTime DueDate { get; set; }

        [DataMember]
        public bool Indivisible { get; set; }

        [DataMember]
        public bool QtyLocked { get; set; }

        [DataMember]
        public decimal QtyFilled { get; set; }

        [DataMember]
        public decimal OnHand { get; set; }

        [DataMember]
        public decimal RefillQuantity { get; set; }

        [DataMember]
        public short RefillDaysSupply { get; set; }

        [DataMember]
        public DateTime NextServiceDate { get; set; }

        [DataMember]
        public decimal NextQuantity { get; set; }

        /// <summary>
        /// IsNextQuantityFilled and IsNextDaysSupplyFilled mark NextQuantity and NextDaysSupply as
        /// already set. CalculateSyncFields leaves those values alone, and CalcNewRefillSpecs
        /// prefers NextQuantity when its flag is set.
        /// </summary>
        [DataMember]
        public bool IsNextQuantityFilled { get; set; }

        [DataMember]
        public short NextDaysSupply { get; set; }

        [DataMember]
        public bool IsNextDaysSupplyFilled { get; set; }

        [DataMember]
        public List<PreAuthorizedRefillInfoItemAlertDataContract> Alerts { get; set; }

        [DataMember]
        public decimal SuggestedQtyFilled { get; set; }

        [DataMember]
        public bool NextIncluded { get; set; }

        [DataMember]
        public bool NextAdded { get; set; }
    }
}
