namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Section to show
    /// </summary>
    public enum TransactionSection
    {
        /// <summary>
        /// Shows all
        /// </summary>
        All,
        /// <summary>
        /// Shows claim transaction
        /// </summary>
        DIS,
        /// <summary>
        /// Shows reference claim transaction
        /// </summary>
        Claim,
        /// <summary>
        /// Shows ERAR
        /// </summary>
        ERar,
        /// <summary>
        /// Shows Failed claims
        /// </summary>
        FailedClaim,
    }
}
