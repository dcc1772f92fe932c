namespace Infrastructure.DataContract.Commerce.Enum
{
    /// <summary>
    /// The type of account statement
    /// </summary>
    public enum AccountStatementType
    {
        /// <summary>
        /// Regular Account Statement
        /// </summary>
        Regular = 1,

        /// <summary>
        /// Consolidated
        /// </summary>
        Consolidated,

        /// <summary>
        /// Detailed
        /// </summary>
        Detailed
    }
}
