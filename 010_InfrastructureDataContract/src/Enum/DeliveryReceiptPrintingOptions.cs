namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// represente le type d'impression des bons de livraison
    /// </summary>
    public enum DeliveryReceiptPrintingOptions
    {
        /// <summary>
        /// pas d'impression des bons de livraison
        /// </summary>
        None = 0,

        /// <summary>
        /// impression des bons de livraison aux services facturés
        /// </summary>
        PrintAfterBilling = 1,

        /// <summary>
        /// impression des bons de livraison au renouvellement groupé
        /// </summary>
        PrintOnGroupRefill = 2
    }
}
