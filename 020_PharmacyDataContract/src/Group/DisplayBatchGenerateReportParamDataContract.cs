/*
 * Base for the display batch report requests. Unlike the batch printing base, its report type and
 * start date are nullable and can be left unset, and it carries IsModification.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class DisplayBatchGenerateReportParamDataContract : DataContractBase
    {
        [DataMember]
        public bool IsModification { get; set; }

        [DataMember]
        public Nullable<ReportType> ReportType { get; set; }

        [DataMember]
        public Nullable<DateTime> StartDate { get; set; }
    }
}
