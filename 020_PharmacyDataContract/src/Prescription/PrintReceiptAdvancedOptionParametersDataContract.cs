/*
 * Serializable option set for printing receipts: an optional date range and print format, a
 * product-detail choice, a custom message, a copy count, and boolean switches that select which
 * prescriptions and services are included and how output is produced.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrintReceiptAdvancedOptionParametersDataContract
    {
        /// <summary>
        /// Both bounds are nullable and may be absent; nothing here checks that StartDate comes
        /// before EndDate.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        [DataMember]
        public PrintFormat? PrintFormat { get; set; }

        /// <summary>
        /// Every bool switch defaults to false when not set.
        /// </summary>
        [DataMember]
        public bool WithOtc { get; set; }

        [DataMember]
        public bool Summary { get; set; }

        [DataMember]
        public bool PrintPreview { get; set; }

        [DataMember]
        public bool IsIncomeTaxReceipt { get; set; }

        [DataMember]
        public bool IsModification { get; set; }

        [DataMember]
        public bool IsFromPrescription { get; set; }

        [DataMember]
        public bool IncludeRxFullyCoveredByInsurance { get; set; }

        [DataMember]
        public bool IncludeRxCoveredByPaperClaim { get; set; }

        [DataMember]
        public bool IncludeClinicalServices { get; set; }

        [DataMember]
        public bool IncludeAdministrativeServices { get; set; }

        [DataMember]
        public bool IsRxToPrintBasedOnRxSelection { get; set; }

        [DataMember]
        public PrintProductDetails PrintProductDetails { get; set; }

        [DataMember]
        public string CustomMessage { get; set; }

        /// <summary>
        /// Nullable, so an unset count is null rather than zero.
        /// </summary>
        [DataMember]
        public Int32? NumberOfCopies { get; set; }
    }
}
