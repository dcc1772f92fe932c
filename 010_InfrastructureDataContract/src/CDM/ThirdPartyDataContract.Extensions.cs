/*
 * Classifies a third party. Two checks test bits of its nullable StandardThirdPartyType, and two
 * compare its UniqueId with values from ConstantUniqueIds, with IsNegotiatedThirdParty reusing
 * IsPfssThirdParty. A null third party yields false from all four.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    public static class ThirdPartyDataContractExtensions
    {
        /// <summary>
        /// Is Dis type
        /// </summary>
        public static bool IsDis(this ThirdPartyDataContract thirdParty)
        {
            // Masking with Dis keeps the result true when other bits are set too; a null type
            // returns false before the mask is taken. IsAdjudicator follows the same pattern.
            return thirdParty != null && thirdParty.StandardThirdPartyType != null && (thirdParty.StandardThirdPartyType & StandardThirdPartyType.Dis) == StandardThirdPartyType.Dis;
        }

        /// <summary>
        /// Is Adjudicator type
        /// </summary>
        public static bool IsAdjudicator(this ThirdPartyDataContract thirdParty)
        {
            return thirdParty != null && thirdParty.StandardThirdPartyType != null && ((thirdParty.StandardThirdPartyType & StandardThirdPartyType.Adjudicator) == StandardThirdPartyType.Adjudicator);
        }

        /// <summary>
        /// Is Negociated ThirdParty (RAMQ, PFSS, ODB)
        /// </summary>
        public static bool IsNegotiatedThirdParty(this ThirdPartyDataContract thirdParty, EnumCanadaProvince province)
        {
            // The RAMQ and ODB Guids qualify in any province, but a PFSS third party qualifies
            // only with Quebec; a PFSS third party with any other province gives false.
            return thirdParty != null && (thirdParty.UniqueId == ConstantUniqueIds.RamqThirdPartyUniqueId ||
                                          thirdParty.UniqueId == ConstantUniqueIds.OdbThirdPartyUniqueId ||
                                          (thirdParty.IsPfssThirdParty() && province == EnumCanadaProvince.Quebec));
        }

        /// <summary>
        /// Is PFSS ThirdParty
        /// </summary>
        public static bool IsPfssThirdParty(this ThirdPartyDataContract thirdParty)
        {
            return thirdParty != null && ConstantUniqueIds.IsPfssThirdParty(thirdParty.UniqueId);
        }
    }
}
