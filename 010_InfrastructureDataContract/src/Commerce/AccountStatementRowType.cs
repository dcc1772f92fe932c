namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// The type of account statement row.
    /// </summary>
    public enum AccountStatementRowType
    {
        /// <summary>
        /// Customer bills
        /// </summary>
        Receivable,

        /// <summary>
        /// Paiement for customer
        /// </summary>
        Payment,

        /// <summary>
        /// Paiement for the whole batch of debts
        /// </summary>
        PaymentBatch,

        /// <summary>
        /// Balance previous to this state
        /// </summary>
        BalanceForward,

        /// <summary>
        /// When a payment is refunded but not fake - custom
        /// </summary>
        Refund,

        /// <summary>
        /// When debt is cancelled
        /// </summary>
        Adjustment,

        /// <summary>
        /// The debt is paid in advance
        /// </summary>
        Advance,

        /// <summary>
        /// Interest
        /// </summary>
        Interest
    }
}
