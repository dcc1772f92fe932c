namespace Infrastructure.DataContract.Common
{
    using System.Globalization;
    using Infrastructure.DataContract.Enum;
    using CompliancePackFeeResources = Infrastructure.DataContract.Resources.Common.CompliancePackFeeDataContract;

    /// <summary>
    /// Extensions of the <see cref="CompliancePackFeeDataContract"/> class.
    /// </summary>
    public static class CompliancePackFeeDataContractExtensions
    {
        /// <summary>
        /// Converts an "CompliancePack fee" data contract to its database value.
        /// </summary>
        /// <param name="compliancePackFee">The "CompliancePack fee" data contract.</param>
        /// <returns>The database complete value.</returns>
        public static string ToDatabaseValue(this CompliancePackFeeDataContract compliancePackFee)
        {
            // Fee then type as an int, e.g. 12.5 with type 1 gives "12.5/1"; decimal.ToString
            // follows the current culture, so the separator may be a comma, which the string
            // constructor turns back to a dot.
            return compliancePackFee == null ? (string)null : $"{compliancePackFee.CompliancePackPreparationFee.ToString()}/{(int)compliancePackFee.CompliancePackPreparationFeeType}";
        }

        /// <summary>
        /// Gets the "CompliancePack fee" displayable value.
        /// </summary>
        /// <param name="compliancePackFee">The "CompliancePack fee" data contract.</param>
        /// <returns>The "CompliancePack fee" displayable value.</returns>
        public static string GetDisplayableValue(this CompliancePackFeeDataContract compliancePackFee)
        {
            return compliancePackFee == null ? null : GetDisplayableValue(compliancePackFee.CompliancePackPreparationFee, compliancePackFee.CompliancePackPreparationFeeType);
        }

        /// <summary>
        /// Gets the "CompliancePack fee" displayable value.
        /// </summary>
        /// <param name="compliancePackPreparationFee">The "CompliancePack preparation fee".</param>
        /// <param name="compliancePackPreparationFeeType">The "CompliancePack preparation fee type".</param>
        /// <param name="cultureInfo">The translation culture (optional).</param>
        /// <returns>The "CompliancePack fee" displayable value.</returns>
        public static string GetDisplayableValue(decimal? compliancePackPreparationFee, CompliancePackPreparationFeeType? compliancePackPreparationFeeType, CultureInfo cultureInfo = null)
        {
            // Either part missing gives null, not a partial text.
            if (!compliancePackPreparationFee.HasValue || !compliancePackPreparationFeeType.HasValue)
            {
                return null;
            }

            var cultureForTranslation = cultureInfo ?? CultureInfo.CurrentUICulture;

            // "0.00##" keeps two to four decimals, e.g. 5 gives "5.00" and 1.23456 gives "1.2346";
            // the number itself is formatted in the current culture, while the currency format
            // comes from the translation culture.
            return $"{string.Format(CompliancePackFeeResources.ResourceManager.GetString("CurrencyFormat", cultureForTranslation), compliancePackPreparationFee.Value.ToString("0.00##"))} {compliancePackPreparationFeeType.Value.GetLocalizedTextForSentence(cultureForTranslation)}";
        }
    }
}
