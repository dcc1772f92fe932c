/*
 * Holds the advanced receipt options for a batch report. These are an end date, a print format,
 * which kinds of prescriptions and services to include, the product detail level, a custom
 * message, group settings and a copy count.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class BatchPrintingReceiptAdvancedOptionsParamDataContract : BatchPrintingGenerateReportParamDataContract
    {
        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public PrintFormat PrintFormat { get; set; }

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

        /// <summary>
        /// A nullable bool has three states, so a null here can be told apart from an explicit
        /// false.
        /// </summary>
        [DataMember]
        public Nullable<bool> OverridePaginationByDepartment { get; set; }

        [DataMember]
        public bool IsFilteredByGroup { get; set; }

        /// <summary>
        /// Nullable here but a plain int in the delivery form request, so a receipt request can
        /// leave the copy count unset.
        /// </summary>
        [DataMember]
        public Nullable<int> NumberOfCopies { get; set; }

        [DataMember]
        public bool IsPrintByGroup { get; set; }
    }
}
