/*
 * One row of a postdated dispenses report. It flattens the Rx and transaction numbers, the service
 * date, product details, the dispensed quantity and acquisition cost, compliance-pack and
 * external-preparation flags, and the group the row belongs to.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PostdatedDispensesReportRowDataContract
    {
        #region Properties
        [DataMember]
        public long RxNumber { get; set; }
        [DataMember]
        public long TxNumber { get; set; }
        /// <summary>
        /// Non-nullable, so every row carries a service date; an unset one serializes as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ServiceDate { get; set; }
        [DataMember]
        public PrescriptionAttribute Attribute { get; set; }
        [DataMember]
        public bool IsCompound { get; set; }
        [DataMember]
        public StandardLegalStatus? ProductLegalStatus { get; set; }
        [DataMember]
        public string ProductIdentifier { get; set; }
        [DataMember]
        public string ProductName { get; set; }
        [DataMember]
        public string ProductStrength { get; set; }
        [DataMember]
        public string ProductForm { get; set; }
        /// <summary>
        /// Quantity and cost are decimals supplied by the producer of the row; nothing here derives
        /// one from the other.
        /// </summary>
        [DataMember]
        public decimal DispensedQty { get; set; }
        [DataMember]
        public decimal AcquisitionCost { get; set; }
        [DataMember]
        public bool IncludeInCompliancePack { get; set; }
        [DataMember]
        public bool IsExternallyPrepared { get; set; }
        /// <summary>
        /// The group identifier is a string, not a Guid, so it travels in whatever text form the
        /// producer writes.
        /// </summary>
        [DataMember]
        public string GroupUniqueId { get; set; }
        [DataMember]
        public string GroupName { get; set; }
        #endregion Properties
        #region Constructor
        #endregion Constructor
    }
}
