/*
 * Extends the base request, which holds the insurance card, the message type, a prebuilt claim,
 * the third-party id and the old RAMQ number flag, with the tenant third-party configuration.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Enum;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class ChangePwdClaimsRequestDataContract :
        BaseRequestDataContract
    {
        [DataMember]
        public TenantThirdPartyConfigurationDataContract TenantThirdPartyConfiguration { get; set; }
    }
}
