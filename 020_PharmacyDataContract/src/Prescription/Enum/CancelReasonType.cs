namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum CancelReasonType
    {
        /// <summary>
        /// Rx is 0 and the default.
        /// </summary>
        Rx,
        Dispense,
        ClinicalService,

        /// <summary>
        /// Transfers and receipts from another pharmacy.
        /// </summary>
        Pharmacy,

        /// <summary>
        /// Authorizations asked of the prescriber who owns the prescription.
        /// </summary>
        PrescriberOwner,

        /// <summary>
        /// DIN changes.
        /// </summary>
        DinChange
    }
}
