/*
 * Filters the hardcoded compliance pack list down to the packs that declare some supported output:
 * a printing format, a packaging type or a SupportedKirbyLesterType value. Each kept pack becomes
 * one combination contract in the returned array.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Printing;

namespace Infrastructure.Common.Helpers
{
	public class CompliancePackHelper
	{
		public static CompliancePackSupportedPrintingFormatDataContract[] GetCyvivexSupportedCompliancePackTypeFormatCombinations()
		{
			CompliancePackDataContract[] compliancePacks = HardcodedCollections.GetCompliancePacks();

			List<CompliancePackSupportedPrintingFormatDataContract> result = new List<CompliancePackSupportedPrintingFormatDataContract>();

			foreach (CompliancePackDataContract compliancePack in compliancePacks)
			{
				// A pack is skipped only when all three properties are null or None. Any one set
				// value keeps it, so a pack with no printing format but a packaging type still
				// gives an entry.
				if (!compliancePack.SupportedPrintingFormat.HasValue
					|| compliancePack.SupportedPrintingFormat.Value == CompliancePackPrintingFormat.None)
				{
					if (!compliancePack.SupportedPackagingType.HasValue
						|| compliancePack.SupportedPackagingType.Value == SupportedSynMedPackagingType.None)
					{
						if (!compliancePack.SupportedKirbyLesterType.HasValue
							|| compliancePack.SupportedKirbyLesterType.Value == SupportedKirbyLesterType.None)
						{
							continue;
						}
					}
				}

				// The nullable values are copied as they stand, so an entry may carry null or None
				// for the properties that are not set.
				result.Add(new CompliancePackSupportedPrintingFormatDataContract()
				{
					Type = compliancePack.CompliancePackPrintingType,
					PrintingFormats = compliancePack.SupportedPrintingFormat,
					SupportedPackagingFormat = compliancePack.SupportedPackagingType,
					SupportedKirbyLesterType = compliancePack.SupportedKirbyLesterType
				});
			}

			return result.ToArray();
		}
	}
}
