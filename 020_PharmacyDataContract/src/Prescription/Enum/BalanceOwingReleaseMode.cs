namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// Delivery is 0, so an unset mode reads as Delivery.
    /// </summary>
    public enum BalanceOwingReleaseMode : short
    {
        /// <summary>
        /// Livraison
        /// </summary>
        Delivery,
        /// <summary>
        /// Cueillette
        /// </summary>
        Pickup
    }
}
