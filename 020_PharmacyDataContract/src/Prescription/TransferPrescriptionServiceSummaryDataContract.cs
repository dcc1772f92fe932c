/*
 * Extends the prescription service summary with five transfer fields. Only TransfertId lacks
 * [DataMember], so the data-contract serializer does not write it; the other four are data
 * members, and three of them also carry UssIncluded names. Clone and CopyFrom work together: Clone
 * builds an empty instance and fills it through CopyFrom, which copies the base fields first and
 * then the transfer fields.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    [UssIncluded(Name = "TransferPrescriptionServiceSummary")]
    public class TransferPrescriptionServiceSummaryDataContract : PrescriptionServiceSummaryDataContract
    {
        [DataMember]
        public Guid TransferUniqueId { get; set; }

        [DataMember]
        [UssIncluded(Name = "TransferType")]
        public TransferType TransferType { get; set; }

        [DataMember]
        [UssIncluded(Name = "TransferDate")]
        public DateTime TransferDate { get; set; }

        [DataMember]
        [UssIncluded(Name = "TransferredQty")]
        public decimal? TransferredQty { get; set; }

        public long TransfertId { get; set; }

        /// <summary>
        /// Expects a non-null source, because the transfer properties are read from it without a
        /// check. Since TransfertId is not serialized, copying through here is how it survives a
        /// Clone.
        /// </summary>
        public void CopyFrom(TransferPrescriptionServiceSummaryDataContract transferPrescriptionServiceSummary)
        {
            base.CopyFrom(transferPrescriptionServiceSummary);
            TransferUniqueId = transferPrescriptionServiceSummary.TransferUniqueId;
            TransferType = transferPrescriptionServiceSummary.TransferType;
            TransferDate = transferPrescriptionServiceSummary.TransferDate;
            TransferredQty = transferPrescriptionServiceSummary.TransferredQty;
            TransfertId = transferPrescriptionServiceSummary.TransfertId;
        }

        /// <summary>
        /// Overrides the base Clone so the copy is of this derived type and keeps its transfer
        /// fields. All five are value types, so the clone shares no state with this object for
        /// them.
        /// </summary>
        public override object Clone()
        {
            var transferPrescriptionSummaryDataContract = new TransferPrescriptionServiceSummaryDataContract();
            transferPrescriptionSummaryDataContract.CopyFrom(this);
            return transferPrescriptionSummaryDataContract;
        }
    }
}
