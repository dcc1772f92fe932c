/*
 * Determines price codes for this plan in two ways: directly from a professional-service subtype,
 * or from a prescription service. GetPriceCode checks the product identifier against two methadone
 * DINs first, then looks up the product unique id in a fixed table, then tries the compound code,
 * and finally falls back to the standard covered code, so it never returns null or empty. The
 * methadone branch calls a caller-supplied function to fetch the patient's services for the
 * service date. It charges the with-fee code only when that call returns nothing other than the
 * service being priced.
 */
namespace Pharmacy.Common.Business.ThirdParty
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.ProfessionalService.Enum;
    using Pharmacy.DataContract.Prescription;

    public static class NlpdpPriceCodeMapper
    {
        internal const string StandardCoveredProductCode = "N00";
        internal const string StandardCompoundCode = "N01";


        internal const string MethadoneWithFeeCode = "N21";
        internal const string MethadoneWithoutFeeCode = "N22";

        /// <summary>
        /// DINs are compared as exact strings, so the identifier must carry the same leading zeros
        /// to match.
        /// </summary>
        internal const string MethadoneDin1 = "02394618";
        internal const string MethadoneDin2 = "02244290";

        /// <summary>
        /// Subtypes not listed here yield string.Empty rather than null.
        /// </summary>
        public static string GetPriceCodeByServiceSubtype(ProfessionalServiceSubtype serviceSubtype)
        {
            switch (serviceSubtype)
            {
                case ProfessionalServiceSubtype.DrugInterferenceScreeningAndIdentification:
                    return "N10";
                case ProfessionalServiceSubtype.AppropriatenessOfDrugUseAssessmentAndOptimization:
                    return "N11";
                case ProfessionalServiceSubtype.PatientMedicationRecordOrMedicationProfile:
                    return "N12";
                case ProfessionalServiceSubtype.BreastOrBottleFeedingCounseling:
                    return "N13";
                case ProfessionalServiceSubtype.PediatricDoseCalculationOrAdequacyAssessment:
                    return "N14";
                case ProfessionalServiceSubtype.CompleteMedicationReviewPriorToDischarge:
                    return "N15";
                case ProfessionalServiceSubtype.ReconciliationOfInformationAtTransitionsOfCare:
                    return "N16";
                case ProfessionalServiceSubtype.MedicationReconciliationDischargeToCommunityPharmacist:
                    return "N17";
                case ProfessionalServiceSubtype.AssessmentOfAlcoholInTeratogenicMedicationInitiatives:
                    return "N18";
                case ProfessionalServiceSubtype.NaloxoneOverdoseIntervention:
                    return "N19";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A missing service date returns N00 before the delegate is checked. A null delegate
        /// therefore throws only when a service date is present.
        /// </summary>
        private static string GetPriceCodeForMethadone(PrescriptionServiceDataContract prescriptionService, Func<List<long>, DateTime, PrescriptionServicesDataContract> getPrescriptionServiceListByDateFunc)
        {
            if (!prescriptionService.PrescriptionServiceSpecific.ServiceDate.HasValue)
            {
                return StandardCoveredProductCode;
            }

            if (getPrescriptionServiceListByDateFunc == null)
            {
                throw new ArgumentNullException(nameof(getPrescriptionServiceListByDateFunc));
            }

            // The list holds only the current patient's id, so only that patient's services for
            // the service date come back.
            var methadonePrescriptionServices = getPrescriptionServiceListByDateFunc(
                new List<long>
                {
                    prescriptionService.PrescriptionSpecific.PatientId
                }, prescriptionService.PrescriptionServiceSpecific.ServiceDate.Value);

            // A null result, an empty result (All is true on empty), or a result containing only
            // this service's UniqueId gives N21. For example, if the result also holds a second
            // service with another UniqueId, the answer is N22.
            return methadonePrescriptionServices == null || methadonePrescriptionServices.All(i => i.PrescriptionServiceSpecific.UniqueId == prescriptionService.PrescriptionServiceSpecific.UniqueId)
                ? MethadoneWithFeeCode
                : MethadoneWithoutFeeCode;
        }

        /// <summary>
        /// Gets the price code of the prescription service.
        /// </summary>
        /// <param name="prescriptionService">The prescription service to price.</param>
        /// <param name="getPrescriptionServiceListByDateFunc">Gets the patients' prescription services of a date.</param>
        /// <returns>The price code.</returns>
        public static string GetPriceCode(PrescriptionServiceDataContract prescriptionService, Func<List<long>, DateTime, PrescriptionServicesDataContract> getPrescriptionServiceListByDateFunc)
        {
            // The methadone check runs first, so methadone products never reach the product table
            // or the compound check.
            if (prescriptionService.Common.ProductIdentifier == MethadoneDin1
                || prescriptionService.Common.ProductIdentifier == MethadoneDin2)
            {
                return GetPriceCodeForMethadone(prescriptionService, getPrescriptionServiceListByDateFunc);
            }

            // A product-table match takes priority over the compound code. For example, a
            // compounded product whose unique id maps to N23 still gets N23.
            var priceCode = GetProductPriceCode(prescriptionService.Common.ProductUniqueId);
            if (string.IsNullOrEmpty(priceCode))
            {
                priceCode = GetCompoundPriceCode(prescriptionService.Common.Compound);
            }

            // When neither the table nor the compound yields a code, the standard covered code N00
            // is used.
            return string.IsNullOrEmpty(priceCode) ? StandardCoveredProductCode : priceCode;
        }


        /// <summary>
        /// Several vaccine ids share N23. Ids absent from this table make GetProductPriceCode
        /// return null.
        /// </summary>
        private static readonly Dictionary<Guid, string> ProductPricingCode = new Dictionary<Guid, string>
            {
                { ConstantUniqueIds.VaccineAdministrationFluad, "N23" },
                { ConstantUniqueIds.VaccineAdministrationFluzoneMultiDose, "N23" },
                { ConstantUniqueIds.VaccineAdministrationFlulaveltetra, "N23" },
                { ConstantUniqueIds.VaccineAdministrationCovid19, "N23" },
                { ConstantUniqueIds.InitialDeprescribingUniqueId, "N25" },
                { ConstantUniqueIds.FollowUpDeprescribingUniqueId, "N26" }
            };

        /// <summary>
        /// Returns null, not empty, for a missing or unknown id. GetPriceCode treats null and empty
        /// the same through IsNullOrEmpty.
        /// </summary>
        private static string GetProductPriceCode(Guid? productUniqueId)
        {
            if (!productUniqueId.HasValue || !ProductPricingCode.ContainsKey(productUniqueId.Value))
            {
                return null;
            }

            return ProductPricingCode[productUniqueId.Value];
        }

        /// <summary>
        /// Any non-null compound yields N01, whatever its contents.
        /// </summary>
        private static string GetCompoundPriceCode(PrescriptionCompoundDataContract compound)
        {
            if (compound == null)
            {
                return null;
            }

            return StandardCompoundCode;
        }
    }


}
