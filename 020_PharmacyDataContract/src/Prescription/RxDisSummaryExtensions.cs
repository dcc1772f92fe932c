/*
 * Tells whether a RxDisSummary carries any prescription extension data by checking its identifier
 * and each dispensing field for a value.
 */
namespace Pharmacy.DataContract.Prescription
{
    public static class RxDisSummaryExtensions
    {
        public static bool IsPrescriptionExtensionPresent(this RxDisSummary rxDisSummary)
        {
            // A null summary counts as having no extension.
            if (rxDisSummary == null)
            {
                return false;
            }
            
            // The inner expression is true only when every field is empty, and the negation turns
            // that into "present". Blank or whitespace strings count as empty, and the identifier
            // counts only when it differs from Guid.Empty. For example, a summary whose only value
            // is DisContainerQty = 2 returns true, while one whose only value is a city of "  "
            // returns false.
            return !(rxDisSummary.PrescriptionExtensionUniqueId == default(System.Guid)
                    && string.IsNullOrWhiteSpace(rxDisSummary.DisPrescriberLocationId) 
                    && string.IsNullOrWhiteSpace(rxDisSummary.DisPrescriberLocationType)
                    && string.IsNullOrWhiteSpace(rxDisSummary.DisPrescriberLocationName)
                    && string.IsNullOrWhiteSpace(rxDisSummary.DisPrescriberLocationStreetAddress)
                    && string.IsNullOrWhiteSpace(rxDisSummary.DisPrescriberLocationCity)
                    && string.IsNullOrWhiteSpace(rxDisSummary.DisPrescriberLocationProvince)
                    && string.IsNullOrWhiteSpace(rxDisSummary.DisPrescriberLocationCountry) 
                    && string.IsNullOrWhiteSpace(rxDisSummary.DisPrescriberLocationPostalCode)
                    && string.IsNullOrWhiteSpace(rxDisSummary.DisPrescriberLocationPhoneNumber)
                    && string.IsNullOrWhiteSpace(rxDisSummary.DisExceptionDrugCode) 
                    && (rxDisSummary.DisContainerTypeUniqueId == null) 
                    && (rxDisSummary.DisContainerTypeDescription == null)
                    && rxDisSummary.DisContainerQty == null 
                    && string.IsNullOrWhiteSpace(rxDisSummary.MedicationDescription)
                    && rxDisSummary.DisDosageInstructions == null 
                    && rxDisSummary.DesignatedEstablishmentUniqueId == null
                    && rxDisSummary.DisDesignatedEstablishment == null
                    && rxDisSummary.DesignatedEstablishmentNonSubstitutable == null
                    && rxDisSummary.DisFirstFillSequence == null);
        }    
    }
}
