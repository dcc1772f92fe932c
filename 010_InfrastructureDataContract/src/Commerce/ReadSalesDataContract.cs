/*
 * Defines two sales read requests on the shared filter base. ReadSalesDataContract adds
 * third-party, card and group id sets, two accepted multiplicative factors, a refused-transaction
 * flag and medication identifiers, and can copy itself. ReadSalesForThirdPartyDataContract narrows
 * a read to a single third party by id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    public class ReadSalesDataContract : ReadSalesDataContractBase, ICloneable
    {
        public Guid[] ThirdPartiesUniqueIds { get; set; }
        public Guid[] CardsUniqueIds { get; set; }
        public Guid[] GroupsUniqueIds { get; set; }
        public decimal AcceptedMarkupMultiplicativeFactor { get; set; }
        public decimal AcceptedProfitPercentageMultiplicativeFactor { get; set; }
        public bool IncludeRefusedTransaction { get; set; }
        public IEnumerable<string> MedicationIdentifiers { get; set; }

        /// <summary>
        /// Clone copies all 18 base filters and all 7 own members into a new object, so changing a
        /// flag or date on the copy leaves the original alone. The three arrays and
        /// MedicationIdentifiers are the same instances, so editing an element through either
        /// object shows in both. A member added to either class has to be added here too, or clones
        /// come back without it.
        /// </summary>
        public object Clone() => new ReadSalesDataContract
        {
            AcceptedMarkupMultiplicativeFactor = AcceptedMarkupMultiplicativeFactor,
            AcceptedProfitPercentageMultiplicativeFactor = AcceptedProfitPercentageMultiplicativeFactor,
            EndDateTime = EndDateTime,
            ExpensiveRxLimit = ExpensiveRxLimit,
            ExcludeExpensiveRx = ExcludeExpensiveRx,
            DaysSupplyMin = DaysSupplyMin,
            DaysSupplyMax = DaysSupplyMax,
            IncludeRegular = IncludeRegular,
            IncludeCompound = IncludeCompound,
            IncludeOtc = IncludeOtc,
            IncludeAdministrativeService = IncludeAdministrativeService,
            IncludePhn = IncludePhn,
            IncludePricingPolicies = IncludePricingPolicies,
            IncludeRefusedTransaction = IncludeRefusedTransaction,
            IsPricingPolicyVerificationListSummary = IsPricingPolicyVerificationListSummary,
            PricingPolicies = PricingPolicies,
            StartDateTime = StartDateTime,
            ThirdPartiesUniqueIds = ThirdPartiesUniqueIds,
            GroupsUniqueIds = GroupsUniqueIds,
            IncludeInCompliancePack = IncludeInCompliancePack,
            IncludeNotInCompliancePack = IncludeNotInCompliancePack,
            IncludePreparedAtPharmacy = IncludePreparedAtPharmacy,
            IncludePreparedExternally = IncludePreparedExternally,
            MedicationIdentifiers = MedicationIdentifiers,
            CardsUniqueIds = CardsUniqueIds
        };
    }

    [DataContract]
    public class ReadSalesForThirdPartyDataContract : ReadSalesDataContractBase
    {
        /// <summary>
        /// A single non-nullable Guid rather than an id set, so such a request holds exactly one
        /// third-party id.
        /// </summary>
        [DataMember] public Guid ThirdPartyUniqueId { get; set; }
    }
}
