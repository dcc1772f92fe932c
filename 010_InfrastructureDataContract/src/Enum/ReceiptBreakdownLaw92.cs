using Infrastructure.DataContract.Attributes;
using ReceiptBreakdownLaw92Res = Infrastructure.DataContract.Resources.Enum.ReceiptBreakdownLaw92;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the possible value of the store configuration 'APMRamqReceiptBreakdownForLaw92'
    /// </summary>
    [EnumResource(typeof(ReceiptBreakdownLaw92Res))]
    public enum ReceiptBreakdownLaw92
    {
        /// <summary>
        /// No breakdown on receipts
        /// </summary>
        NeverWithBreakdown = 0,
        /// <summary>
        /// Always applied the RAMQ rules and display breakdown
        /// </summary>
        AlwaysWithBreakdown = 1,
        /// <summary>
        /// Apply the rules based on the APPQ rules and display breakdown
        /// </summary>
        BreakdownBasedonAPPQRules = 2,
        /// <summary>
        /// Follows the APPQ rules and also treats a product not covered by RAMQ as covered when its
        /// generic is covered.
        /// </summary>
        BreakdownBasedonAPPQRulesAndNotCoveredRamqIfItsGenericIsCovered = 3,
        /// <summary>
        /// Same as AlwaysWithBreakdown, but products not covered by RAMQ get no breakdown.
        /// </summary>
        AlwaysWithBreakdownExceptNotCoveredRamq = 4
    }
}
