/*
 * Lazily creates, on first read, one shared array of the cultures used for localized columns:
 * CultureConstant.CiFr, then CultureConstant.CiEn. This order decides which culture serves as the
 * fallback.
 */
#region

using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using static Infrastructure.Common.Helpers.LanguageHelper;

#endregion

namespace Infrastructure.Server.Data
{
	public static class RepositoryCulture
	{
		private static CultureInfo[] _cultureInfos;

		[SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes",
			Justification = "This list also available in Common Project")]
		public static CultureInfo[] CultureInfos => _cultureInfos ??= new[]
		{
			CultureConstant.CiFr,
			CultureConstant.CiEn
		};
	}
}
