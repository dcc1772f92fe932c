/*
 * One row of product statistics for a transaction. It holds the product's identity, the Rx and Tx
 * numbers, prescribed, issued and total issued quantities, and the operation count along with
 * NewRxCount, RenRxCount and CompoundCount. It also holds cost, fee, profit and total amounts, and
 * inherits PackUniqueId from ProductStatisticalBaseDataContract.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ProductStatisticalDetailsDataContract : ProductStatisticalBaseDataContract
    {
        [DataMember]
        public string ProductIdentifier { get; set; }
        [DataMember]
        public string ProductUPC { get; set; }
        [DataMember]
        public string ProductName { get; set; }
        [DataMember]
        public string ProductStrength { get; set; }
        [DataMember]
        public string ProductForm { get; set; }
        [DataMember]
        public decimal QtyIssued { get; set; }
        [DataMember]
        public long RxNumber { get; set; }
        [DataMember]
        public long TxNumber { get; set; }
        [DataMember]
        public decimal QtyPrescribed { get; set; }
        /// <summary>
        /// Nullable, so an unknown refill count stays distinct from 0.
        /// </summary>
        [DataMember]
        public int? NumberOfRefills { get; set; }
        [DataMember]
        public decimal QtyTotalIssued { get; set; }
        [DataMember]
        public DateTime TransactionDateTime { get; set; }
        [DataMember]
        public int TransactionOperationCount { get; set; }
        [DataMember]
        public int NewRxCount { get; set; }
        [DataMember]
        public int RenRxCount { get; set; }
        [DataMember]
        public int CompoundCount { get; set; }
        /// <summary>
        /// Total and per-unit costs are carried as supplied. Nothing here derives one from the
        /// other or checks that they agree.
        /// </summary>
        [DataMember]
        public decimal AcquisitionCost { get; set; }
        [DataMember]
        public decimal UnitAcquisitionCost { get; set; }
        [DataMember]
        public decimal SellingCost { get; set; }
        [DataMember]
        public decimal UnitSellingCost { get; set; }
        [DataMember]
        public decimal Profit { get; set; }
        [DataMember]
        public decimal ProfessionalFee { get; set; }
        [DataMember]
        public decimal FeeUpcharge { get; set; }
        [DataMember]
        public decimal FeeMarkup { get; set; }
        [DataMember]
        public decimal Total { get; set; }
    }
}
