using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ProfessionalService
{
    /// <summary>
    /// Data contract for vigilance transfer prescription service
    /// </summary>
    /// <seealso cref="Pharmacy.DataContract.ProfessionalService.VigilancePrescriptionServiceDataContract" />
    [DataContract]
    public class VigilanceTransferPrescriptionServiceDataContract : VigilancePrescriptionServiceDataContract
    {
        /// <summary>
        /// Gets or sets the transfer unique identifier.
        /// </summary>
        /// <value>The transfer unique identifier.</value>
        [DataMember]
        public Guid TransferUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the type of the transfer.
        /// </summary>
        /// <value>The type of the transfer.</value>
        [DataMember]
        public TransferType TransferType { get; set; }

        /// <summary>
        /// Gets or sets the transfer date.
        /// </summary>
        /// <value>The transfer date.</value>
        [DataMember]
        public DateTime TransferDate { get; set; }

        /// <summary>
        /// Gets or sets the transferred qty.
        /// </summary>
        /// <value>The transferred qty.</value>
        [DataMember]
        public decimal? TransferredQty { get; set; }

        /// <summary>
        /// Not a DataMember, so it is not serialized. CopyFrom copies it within the process.
        /// </summary>
        public long TransfertId { get; set; }

        /// <summary>
        /// This is an overload, not an override. A call typed as the base contract runs only the
        /// base copy, and the transfer members are skipped.
        /// </summary>
        public void CopyFrom(VigilanceTransferPrescriptionServiceDataContract transferPrescriptionServiceSummary)
        {
            // The base members are copied first, then the transfer-specific ones.
            base.CopyFrom(transferPrescriptionServiceSummary);
            TransferUniqueId = transferPrescriptionServiceSummary.TransferUniqueId;
            TransferType = transferPrescriptionServiceSummary.TransferType;
            TransferDate = transferPrescriptionServiceSummary.TransferDate;
            TransferredQty = transferPrescriptionServiceSummary.TransferredQty;
            TransfertId = transferPrescriptionServiceSummary.TransfertId;
        }
    }
}
