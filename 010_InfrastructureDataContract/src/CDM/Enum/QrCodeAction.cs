namespace Infrastructure.DataContract.CDM.Enum
{
     /// <summary>
    /// A standard QR code action to use
    /// </summary>
    public enum QrCodeAction : short
    {
               /// <summary>
        /// Link a scanned image to a Service (e-prems)
        /// </summary>
        LinkScannedImageToService = 1,

        /// <summary>
        /// Link the scanned image to a Prescription.
        /// </summary>
        LinkScannedImageToPrescription  = 2,

        /// <summary>
        /// Link Scanned Image To Patient
        /// </summary>
        LinkScannedImageToPatient = 3,

        /// <summary>
        /// Link Scanned Image To Patient Consent
        /// </summary>
        LinkScannedImageToPatientConsent = 4
    }
}
