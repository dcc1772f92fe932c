/*
 * Display-side receipt options that mirror BatchPrintingReceiptAdvancedOptionsParamDataContract,
 * but with EndDate and PrintFormat nullable. The pagination override, group filter and
 * print-by-group members are absent.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class DisplayBatchReceiptAdvancedOptionsParamDataContract : DisplayBatchGenerateReportParamDataContract
    {
        [DataMember]
        public Nullable<DateTime> EndDate { get; set; }

        /// <summary>
        /// Nullable so the request can go out with no format chosen, whereas the batch printing
        /// request always carries one.
        /// </summary>
        [DataMember]
        public Nullable<PrintFormat> PrintFormat { get; set; }

        [DataMember]
        public bool WithOtc { get; set; }

        [DataMember]
        public bool Summary { get; set; }

        [DataMember]
        public bool IncludeRxFullyCoveredByInsurance { get; set; }

        [DataMember]
        public bool IncludeRxCoveredByPaperClaim { get; set; }

        [DataMember]
        public bool IncludeClinicalServices { get; set; }

        [DataMember]
        public bool IncludeAdministrativeServices { get; set; }

        [DataMember]
        public PrintProductDetails PrintProductDetails { get; set; }

        [DataMember]
        public string CustomMessage { get; set; }

        [DataMember]
        public Nullable<int> NumberOfCopies { get; set; }
    }
}
