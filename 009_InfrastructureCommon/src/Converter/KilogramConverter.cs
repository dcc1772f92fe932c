/*
 * Converts kilograms to pounds rounded to two decimals, so 10 kg gives 22.0462262, rounded to
 * 22.05.
 */
using System;

namespace Infrastructure.Common.Converter
{
	public static class KilogramConverter
	{
		public const decimal OneKiloInPound = 2.20462262M;

		public static decimal ConvertToPounds(decimal kilograms)
		{
			return Math.Round(kilograms * OneKiloInPound, 2);
		}
	}
}
