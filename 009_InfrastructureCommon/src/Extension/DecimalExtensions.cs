using System;
using System.Globalization;
using Infrastructure.Common.Helpers;

namespace Infrastructure.Common.Extension
{
    /// <summary>
    /// Extensions of decimal numbers.
    /// </summary>
    public static class DecimalExtensions
    {
        /// <summary>
        /// The format of numbers in the current UI language: "," as decimal separator in French, "." otherwise.
        /// </summary>
        public static IFormatProvider GetDecimalFormatProvider()
        {
            return LanguageHelper.ConvertToCultureInfo(CultureInfo.CurrentUICulture.Name);
        }
    }
}
