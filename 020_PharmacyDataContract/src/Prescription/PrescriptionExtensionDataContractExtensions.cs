/*
 * Presence checks on a prescription extension. One method answers whether any DIS prescriber
 * location field is filled, another whether a DIS exception drug code is set, and the first method
 * combines the two with OR. Each check treats a null extension as absent instead of throwing, so
 * callers can pass an unset extension. A text field counts only if it holds at least one
 * non-whitespace character.
 */
#region


#endregion

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    ///     Used to add business rule related to the prescription data contract.
    ///     Created an extension class so that we do not conflict with the auto generated data contract
    /// </summary>
    public static class PrescriptionExtensionDataContractExtensions
    {
        /// <summary>
        /// Short-circuits, so when a prescriber location field is present the drug code check does
        /// not run.
        /// </summary>
        public static bool IsPrescriptionExtensionPresent(this PrescriptionExtensionDataContract prescriptionExtension)
        {
            return IsPrescriptionExtensionDisPrescriberLocationPresent(prescriptionExtension) ||
                   IsPrescriptionExtensionDisExceptionDrugCodePresent(prescriptionExtension);
        }

        public static bool IsPrescriptionExtensionDisPrescriberLocationPresent(this
            PrescriptionExtensionDataContract prescriptionExtension)
        {
            // True as soon as any one of the nine location fields holds non-blank text. For
            // example, a city of "  " with every other field null gives false, while a postal code
            // alone gives true.
            return prescriptionExtension != null &&
                   (!string.IsNullOrWhiteSpace(prescriptionExtension.DisPrescriberLocationId) ||
                    !string.IsNullOrWhiteSpace(prescriptionExtension.DisPrescriberLocationType) ||
                    !string.IsNullOrWhiteSpace(
                        prescriptionExtension.DisPrescriberLocationName) ||
                    !string.IsNullOrWhiteSpace(prescriptionExtension.DisPrescriberLocationStreetAddress) ||
                    !string.IsNullOrWhiteSpace(prescriptionExtension.DisPrescriberLocationCity) ||
                    !string.IsNullOrWhiteSpace(prescriptionExtension.DisPrescriberLocationProvince) ||
                    !string.IsNullOrWhiteSpace(prescriptionExtension.DisPrescriberLocationCountry) ||
                    !string.IsNullOrWhiteSpace(prescriptionExtension.DisPrescriberLocationPostalCode) ||
                    !string.IsNullOrWhiteSpace(prescriptionExtension.DisPrescriberLocationPhoneNumber));
        }

        public static bool IsPrescriptionExtensionDisExceptionDrugCodePresent(this
            PrescriptionExtensionDataContract prescriptionExtension)
        {
            // A drug code object whose Code is null or blank counts as absent, the same as having
            // no object.
            return prescriptionExtension != null &&
                   prescriptionExtension.DisExceptionDrugCode != null &&
                   !string.IsNullOrWhiteSpace(prescriptionExtension.DisExceptionDrugCode.Code);
        }
    }
}
