/*
 * Defines the summary claims report builder, which carries a report request, and that request,
 * which adds a report date and a third party to the base request.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Ressource;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Claim
{
    public class SummaryClaimsReportBuilderDataContract : BaseClaimBuilderDataContract
    {
        public SummaryClaimsReportRequestDataContract SummaryClaimsReportRequest { get; set; }
    }

    [DataContract]
    public class SummaryClaimsReportRequestDataContract : BaseRequestDataContract
    {
        /// <summary>
        /// The Display label comes from the resource class
        /// Ressource.SummaryClaimsReportRequestDataContract, not from this class of the same name.
        /// </summary>
        [Display(ResourceType = typeof(Ressource.SummaryClaimsReportRequestDataContract), Name = nameof(ReportDate))]
        [DataMember]
        public DateTime ReportDate { get; set; }

        [DataMember]
        public ThirdPartyDataContract ThirdParty { get; set; }
    }
}
