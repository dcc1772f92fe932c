namespace Pharmacy.DataContract.TorsaTro.Enum
{
    /// <summary>
    /// État de la demande de renouvellement d'une prescription
    /// </summary>
    public enum TorsaTroRequestPrescriptionState
    {
        /// <summary>
        /// All values are explicit, so reordering members does not change what is stored. Unknown
        /// is the default 0.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// New TorsaTro request
        /// </summary>
        Pending = 1,
        Received = 2,
        Accepted = 3,
        Declined = 4,
        /// <summary>
        /// Pharmacy has validated the request and is preparing the prescription
        /// </summary>
        ReadyToPickUp = 5,
        /// <summary>
        /// Patient received the prescription
        /// </summary>
        Released = 6,
        Archived = 7
    }
}
