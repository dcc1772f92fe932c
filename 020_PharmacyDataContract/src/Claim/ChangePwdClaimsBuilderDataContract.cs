/*
 * A claim builder contract that adds a tenant third-party configuration to its base fields.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Claim
{
    public class ChangePwdClaimsBuilderDataContract
        : BaseClaimBuilderDataContract
    {
        public TenantThirdPartyConfigurationDataContract ChangePwdInfoRequest { get; set; }
    }
}
