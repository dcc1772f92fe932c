/*
 * Collects the filters that sales read requests share: a date range checked by UtcDateValidator,
 * an expensive-prescription limit and exclusion flag, and a days-supply range. It also holds
 * include flags for prescription kinds and for preparation and packaging options, plus
 * pricing-policy settings. Being abstract, it is used only through derived requests such as
 * ReadSalesDataContract, whose Clone copies each of these members.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public abstract class ReadSalesDataContractBase
    {
        [DataMember] [UtcDateValidator] public System.DateTime StartDateTime { get; set; }
        [DataMember] [UtcDateValidator] public System.DateTime EndDateTime { get; set; }
        [DataMember] public decimal ExpensiveRxLimit { get; set; }
        [DataMember] public bool ExcludeExpensiveRx { get; set; }
        /// <summary>
        /// DaysSupplyMin and DaysSupplyMax are short, ranging from -32768 to 32767, and both are 0
        /// when unset.
        /// </summary>
        [DataMember] public short DaysSupplyMin { get; set; }
        [DataMember] public short DaysSupplyMax { get; set; }
        [DataMember] public bool IncludeRegular { get; set; }
        [DataMember] public bool IncludeCompound { get; set; }
        [DataMember] public bool IncludeOtc { get; set; }
        [DataMember] public bool IncludeAdministrativeService { get; set; }
        [DataMember] public bool IsPricingPolicyVerificationListSummary { get; set; }
        [DataMember] public string PricingPolicies { get; set; }
        [DataMember] public bool IncludePhn { get; set; }
        [DataMember] public bool IncludePricingPolicies { get; set; }
        [DataMember] public bool IncludeInCompliancePack { get; set; }
        [DataMember] public bool IncludeNotInCompliancePack { get; set; }
        [DataMember] public bool IncludePreparedAtPharmacy { get; set; }
        [DataMember] public bool IncludePreparedExternally { get; set; }
    }
}
