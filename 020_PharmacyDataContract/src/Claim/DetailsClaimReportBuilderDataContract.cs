/*
 * Claim builder that also carries the request for a detailed claims report.
 */
using Pharmacy.DataContract;

namespace Pharmacy.DataContract.Claim
{
    public class DetailsClaimReportBuilderDataContract : BaseClaimBuilderDataContract
    {
        public DetailsClaimReportRequestDataContract DetailsClaimsReportRequest { get; set; }
    }
}
