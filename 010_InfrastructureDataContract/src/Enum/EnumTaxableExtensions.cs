/*
 * Turns a taxable value into a short tax abbreviation for display.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public static class EnumTaxableExtensions
    {
        /// <summary>
        /// Matches whole values, not single flags. Federal | Provincial gives "FP", but any other
        /// combination, such as one that includes Harmonized, falls to the default empty string.
        /// </summary>
        public static string GetTaxableAbbreviation(this EnumTaxable taxableAttribute)
        {
            switch (taxableAttribute)
            {
                case EnumTaxable.Federal:
                    return "F";

                case EnumTaxable.Provincial:
                    return "P";

                case EnumTaxable.Federal | EnumTaxable.Provincial:
                    return "FP";

                case EnumTaxable.Harmonized:
                    return "H";

                default:
                    return string.Empty;
            }
        }
    }
}
