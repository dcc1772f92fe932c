namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Coverage information to retrieve with the product items
    /// </summary>
    public enum SearchProductItemCoverageInfo
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// To retrieve the CoverageInfo
        /// </summary>
        WithCoverage,

        /// <summary>
        /// To retrieve the CoverageInfo and the Ppp information
        /// </summary>
        WithPpp,
    }
}
