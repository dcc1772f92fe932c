/*
 * Builds a display string for a pricing policy by joining its price code with the current text of
 * its name.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Infrastructure.DataContract.CDM
{
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped in one file for simplicity")]
	public static class PricingPolicyDataContractExtensions
	{
		public static string GetStringFormattedPriceCode(this PricingPolicyDataContract priceCode)
		{
			if (priceCode == null)
			{
				return String.Empty;
			}

			// A null Name becomes a null description; for example, PriceCode "A1" with Name
			// "Retail" gives "A1 Retail", and with no Name it gives "A1".
			return GetStringFormattedPriceCode(priceCode.PriceCode, priceCode.Name != null ? priceCode.Name.Current : null);
		}

		private static string GetStringFormattedPriceCode(string priceCode, string priceCodeDescription)
		{
			string result = string.Format("{0}{1}", priceCode, string.IsNullOrEmpty(priceCodeDescription) ? string.Empty : " " + priceCodeDescription);

			// Only spaces are removed for this check: a code of "  " with no description returns
			// empty, but a null code with description "Retail" returns " Retail" with its leading
			// space.
			if (result.Replace(" ", string.Empty) == string.Empty)
			{
				return string.Empty;
			}

			return result;
		}
	}
}
