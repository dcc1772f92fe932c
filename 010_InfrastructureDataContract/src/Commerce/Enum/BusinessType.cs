namespace Infrastructure.DataContract.Commerce.Enum
{
    /// <summary>
    /// Represents a business type to sell to
    /// </summary>
    public enum BusinessType
    {
        /// <summary>
        /// Private company
        /// </summary>
        Private = 1,

        /// <summary>
        /// Government agency
        /// </summary>
        Governmental,

        /// <summary>
        /// Direct to the public
        /// </summary>
        Counter,

        /// <summary>
        /// Insurance company
        /// </summary>
        InsuranceCompany,
    }
}
