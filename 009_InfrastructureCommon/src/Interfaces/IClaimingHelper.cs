/*
 * Contract for coverage checks: whether a pack, or a set of packs keyed by Guid, is covered by a
 * given third party, and which third parties cover them.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Common.Interfaces
{
    public interface IClaimingHelper
    {
        bool IsPackCoveredByThirdParty(Guid packUniqueId, List<PackCoverageDataContract> packCoverages, Guid thirdPartyUniqueId);
        bool IsPacksCoveredByThirdParty(Dictionary<Guid, List<PackCoverageDataContract>> packCoverages, Guid thirdPartyUniqueId);
        List<Guid> GetCoveredThirdParties(Dictionary<Guid, List<PackCoverageDataContract>> coverages);
    }
}
