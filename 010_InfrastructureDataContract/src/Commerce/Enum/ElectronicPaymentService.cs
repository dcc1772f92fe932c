namespace Infrastructure.DataContract.Commerce.Enum
{
    /// <summary>
    /// Contract name of the third party electronic payment service.
    /// </summary>
    public enum ElectronicPaymentService
    {
        /// <summary>
        /// Value for the Netbanx service.
        /// </summary>
        Netbanx = 1
    }
}
