namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// Pharmacy link network type
    /// </summary>
    public enum PharmacyLinkNetworkType
    {
        /// <summary>
        /// Business to business
        /// </summary>
        BusinessToBusiness = 1,

        /// <summary>
        /// The patient can it use
        /// </summary>
        Patient = 2
    }
}
