/*
 * Response to a summary claims report: three pairs of an int count and a decimal amount added to
 * the shared claim response fields. Each member's label is taken from the request's resource
 * class.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Ressource;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class SummaryClaimsReportResponseDataContract : BaseClaimResponseDataContract<SummaryClaimsReportRequestDataContract>
    {
        /// <summary>
        /// Display names are looked up by property name in the resource class, so renaming a
        /// property needs a matching resource entry.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(Ressource.SummaryClaimsReportRequestDataContract), Name = nameof(NbrTotalAcceptedClaims))]
        public int NbrTotalAcceptedClaims { get; set; }

        /// <summary>
        /// Counts read 0 and amounts 0.00 until set, so a report with no accepted claims looks the
        /// same as a response that was never filled.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(Ressource.SummaryClaimsReportRequestDataContract), Name = nameof(AmountAcceptedClaims))]
        public decimal AmountAcceptedClaims { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(Ressource.SummaryClaimsReportRequestDataContract), Name = nameof(NbrTotalAnnulAcceptedSameDay))]
        public int NbrTotalAnnulAcceptedSameDay { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(Ressource.SummaryClaimsReportRequestDataContract), Name = nameof(TotalAmountAnnulAcceptedSameDay))]
        public decimal TotalAmountAnnulAcceptedSameDay { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(Ressource.SummaryClaimsReportRequestDataContract), Name = nameof(NbrTotalPreviousCacellationAccepted))]
        public int NbrTotalPreviousCacellationAccepted { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(Ressource.SummaryClaimsReportRequestDataContract), Name = nameof(TotalAmountPreviousCancellationAccepted))]
        public decimal TotalAmountPreviousCancellationAccepted { get; set; }
    }
}
