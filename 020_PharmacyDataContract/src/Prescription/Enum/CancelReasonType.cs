namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum CancelReasonType
    {
        /// <summary>
        /// Rx is 0 and the default.
        /// </summary>
        Rx,
        Dispense,
        ClinicalService
    }
}
