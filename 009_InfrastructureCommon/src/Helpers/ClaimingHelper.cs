using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;

namespace Infrastructure.Common.Helpers
{
	public class ClaimingHelper : IClaimingHelper
	{
		/// <summary>
		/// A null coverage list means not covered.
		/// </summary>
		public bool IsPackCoveredByThirdParty(Guid packUniqueId, List<PackCoverageDataContract> packCoverages, Guid thirdPartyUniqueId)
		{
			if (packCoverages == null) return false;
			return packCoverages.Any(coverage => coverage.ThirdPartyUniqueId == thirdPartyUniqueId
								  && coverage.PackUniqueId == packUniqueId);
		}

		/// <summary> Evaluates if a coverage dictionary has a coverage for a third party. </summary>
		/// <remarks>
		/// Two things to be taken into consideration: 
		/// - If a coverage dictionary has more than 1 key, it is consider a compound of packs. In that cases, only the NL_PDP third party is checked.
		/// - If a coverage dictionary has 1 key, the third party coverage dictionary is trated as any other pack coverage. 
		/// </remarks>
		public bool IsPacksCoveredByThirdParty(Dictionary<Guid, List<PackCoverageDataContract>> dictPackCoverages, Guid thirdPartyUniqueId)
		{
			// Compound case, meaning more than one pack: for the NL_PDP third party, one covered
			// pack is enough.
			if (IsPackCoverageForCompound(dictPackCoverages) &&
				thirdPartyUniqueId == ConstantUniqueIds.NlPdpThirdPartyUniqueId)
			{
				return dictPackCoverages.Any(packCoverages =>
					IsPackCoveredByThirdParty(
						packCoverages.Key,
						packCoverages.Value,
						thirdPartyUniqueId
						));
			}

			// Otherwise every pack must be covered, and an empty dictionary counts as not covered.
			return dictPackCoverages.Any() && dictPackCoverages.All(packCoverages =>
				IsPackCoveredByThirdParty(
					packCoverages.Key,
					packCoverages.Value,
					thirdPartyUniqueId
					));
		}

		private static bool IsPackCoverageForCompound(Dictionary<Guid, List<PackCoverageDataContract>> dictPackCoverages)
		{
			return dictPackCoverages.Count > 1;
		}

		/// <summary>
		/// Lists each third party once, even if it covers several packs.
		/// </summary>
		public List<Guid> GetCoveredThirdParties(Dictionary<Guid, List<PackCoverageDataContract>> coverages)
		{
			return coverages.Values.SelectMany(p => p).Select(p => p.ThirdPartyUniqueId).Distinct().ToList();
		}
	}
}
