namespace Infrastructure.DataContract.Commerce.Enum
{
    /// <summary>
    /// The status type of an order
    /// </summary>
    public enum OrderStatusType
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown,

        /// <summary>
        /// The order is being created
        /// </summary>
        Creation,

        /// <summary>
        /// The order is waiting for validation on the supplier side
        /// </summary>
        Validation,

        /// <summary>
        /// The order was sent
        /// </summary>
        Shipping,

        /// <summary>
        /// The order has been validated properly in automated inventory systems
        /// </summary>
        Reception,

        /// <summary>
        /// The Order items have been stocked in the clients side
        /// </summary>
        Stocking,

        /// <summary>
        /// The Order is closed
        /// </summary>
        Completed
    }
}
