namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Each member selects the printing preference for one report; values start at 1, so 0 is not a
    /// defined preference.
    /// </summary>
    public enum PrintingPreferenceType
    {
        /// <summary>
        /// Printing preference for MARChart
        /// </summary>
        MarChart = 1,
        /// <summary>
        /// Printing preference for Compliance Pack Preparation Report
        /// </summary>
        CompliancePack = 2
    }
}
