/*
 * Returns the prescription service's already stored price code when it is one of the four accepted
 * codes U02 to U05, and an empty string otherwise. A separate method supplies the standard covered
 * code U01.
 */
namespace Pharmacy.Common.Business.ThirdParty
{
    using Infrastructure.Common.Extension;
    using Pharmacy.DataContract.Prescription;

    public static class NunatsiavutPriceCodeMapper
    {
        private const string StandardCoveredProductCode = "U01";
        private const string NonPrescriptionDrugsExcludingControlledAccessDrugs = "U02";
        private const string Methadone = "U03";
        private const string ExtemporaneousMixtures = "U04";
        private const string MedicalSuppliesEquipements = "U05";

        public static string GetPriceCode(PrescriptionServiceDataContract prescriptionService)
        {
            var pricingCode = string.Empty;
            // A stored U01 is not among the accepted codes, so it is not passed through here.
            // GetStandardCode supplies it instead.
            if (prescriptionService.PrescriptionServiceSpecific.PriceCode.IsAny(
                    NonPrescriptionDrugsExcludingControlledAccessDrugs,
                    Methadone,
                    ExtemporaneousMixtures,
                    MedicalSuppliesEquipements))
            {
                pricingCode = prescriptionService.PrescriptionServiceSpecific.PriceCode;
            }

            // pricingCode starts empty and is set only to a matched code, so the result is either
            // that code or an empty string.
            return !string.IsNullOrEmpty(pricingCode) ? pricingCode : string.Empty;
        }

        /// <summary>
        /// Always returns U01, whatever service is passed.
        /// </summary>
        public static string GetStandardCode(PrescriptionServiceDataContract prescriptionService)
        {
            return StandardCoveredProductCode;
        }
    }
}
