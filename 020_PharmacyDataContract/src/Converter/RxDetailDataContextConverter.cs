/*
 * Maps a prescription-service contract to and from a detail context that splits the prescription
 * into sections such as identification, product, quantities, dosage, prescriber, pricing, original
 * prescription and a set of administrative-service entries. Each direction is a static CopyTo that
 * hands one section at a time to that section's own converter. The two Copy overrides route calls
 * from the converter base into these statics. Contract-to-context fills every section object in
 * place, whereas context-to-contract copies only the sections that are present, so absent sections
 * leave the matching contract fields as they were.
 */
namespace Pharmacy.DataContract.Converter
{
    using System.Globalization;

    using Infrastructure.Common.Converter;

    using Prescription;

    public class RxDetailDataContextConverter : PharmacyConverterBase<RxDetailDataContext, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, RxDetailDataContext source, PrescriptionServiceDataContract destination)
        {
            // Delegates to the static context-to-contract CopyTo with CultureInfo.CurrentCulture,
            // so the culture argument given here is not what the section converters receive.
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxDetailDataContext destination)
        {
            // Same delegation for the contract-to-context direction, again passing the thread's
            // current culture rather than the argument.
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="currentCulture">Current culture used for certain type of conversions.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(
            CultureInfo currentCulture,
            PrescriptionServiceDataContract source,
            RxDetailDataContext destination)
        {
            // Every section is written into the existing objects on destination rather than
            // replaced, so the context must already hold a non-null instance for each of these
            // sixteen properties; for example, the emergency-transport converter assigns straight
            // onto its destination and would throw on a null section.
            RxIdentificationConverter.CopyTo(currentCulture, source, destination.Identification);
            RxProductConverter.CopyTo(currentCulture, source, destination.Product);
            RxQuantitiesConverter.CopyTo(currentCulture, source, destination.Quantities);
            RxDosageConverter.CopyTo(currentCulture, source, destination.Dosage);
            RxPrescriberConverter.CopyTo(currentCulture, source, destination.Prescriber);
            RxPricingConverter.CopyTo(currentCulture, source, destination.Pricing);
            RxOriginalPrescriptionConverter.CopyTo(currentCulture, source, destination.OriginalRx);
            // The emergency-transport, packaging-fee and late-registration-waiver converters read
            // their ids from the contract's PrescriptionServiceSpecific block, so that block must
            // be non-null on the source.
            RxAdminServEmergencyTransportConverter.CopyTo(currentCulture, source, destination.AdminServEmergencyTransport);
            RxAdminServPharmaceuticalAssessmentOTCConverter.CopyTo(currentCulture, source, destination.AdminServPharmaceuticalAssessmentOTC);
            RxAdminServPackagingFeeConverter.CopyTo(currentCulture, source, destination.AdminServPackagingFee);
            RxAdminServDrugTeachingConverter.CopyTo(currentCulture, source, destination.AdminServDrugTeaching);
            RxAdminServEmergencyDrugAdministrationConverter.CopyTo(currentCulture, source, destination.AdminServEmergencyDrugAdministration);
            RxAdminServClinicalServiceClaimOnlyConverter.CopyTo(currentCulture, source, destination.AdminServClinicalServiceClaimOnly);
            RxAdminServClientSupportAfterHospitalizationConverter.CopyTo(currentCulture, source, destination.AdminServClientSupportAfterHospitalization);
            // The waiver id list passes through CloneGuidList rather than being assigned directly,
            // unlike the single ids copied by the emergency-transport and packaging-fee
            // converters.
            RxAdminServWaiverFeeForLateRegistrationConverter.CopyTo(currentCulture, source, destination.AdminServWaiverFeeForLateRegistration);
            RxAdminServPatientSupportProgramConverter.CopyTo(currentCulture, source, destination.AdminServPatientSupportProgram);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="currentCulture">Current culture used for certain type of conversions.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(
            CultureInfo currentCulture,
            RxDetailDataContext source,
            PrescriptionServiceDataContract destination)
        {
            // Each section is guarded by a null check, so a context carrying only, say, Product
            // and Pricing updates just those contract fields and leaves the rest as the contract
            // held them before.
            if (source.OriginalRx != null)
            {
                // Original prescription is copied first here, while it comes seventh in the other
                // direction; where two section converters write the same contract field, the later
                // call in this sequence decides the final value.
                RxOriginalPrescriptionConverter.CopyTo(currentCulture, source.OriginalRx, destination);
            }
            if (source.Identification != null)
            {
               RxIdentificationConverter.CopyTo(currentCulture, source.Identification, destination);
            }
            if (source.Product != null)
            {
                RxProductConverter.CopyTo(currentCulture, source.Product, destination);
            }
            if (source.Quantities != null)
            {
                RxQuantitiesConverter.CopyTo(currentCulture, source.Quantities, destination);
            }
            if (source.Dosage != null)
            {
                RxDosageConverter.CopyTo(currentCulture, source.Dosage, destination);
            }
            if (source.Prescriber != null)
            {
                RxPrescriberConverter.CopyTo(currentCulture, source.Prescriber, destination);
            }
            if (source.Pricing != null)
            {
                RxPricingConverter.CopyTo(currentCulture, source.Pricing, destination);
            }
            // These admin-service converters write into destination.PrescriptionServiceSpecific,
            // which has to exist on the contract before this method runs.
            if (source.AdminServEmergencyTransport != null)
            {
                RxAdminServEmergencyTransportConverter.CopyTo(currentCulture, source.AdminServEmergencyTransport, destination);
            }
            if (source.AdminServPackagingFee != null)
            {
                RxAdminServPackagingFeeConverter.CopyTo(currentCulture, source.AdminServPackagingFee, destination);
            }
            if (source.AdminServDrugTeaching != null)
            {
                RxAdminServDrugTeachingConverter.CopyTo(currentCulture, source.AdminServDrugTeaching, destination);
            }
            if (source.AdminServEmergencyDrugAdministration != null)
            {
                RxAdminServEmergencyDrugAdministrationConverter.CopyTo(currentCulture, source.AdminServEmergencyDrugAdministration, destination);
            }
            if (source.AdminServPharmaceuticalAssessmentOTC != null)
            {
                RxAdminServPharmaceuticalAssessmentOTCConverter.CopyTo(currentCulture, source.AdminServPharmaceuticalAssessmentOTC, destination);
            }
            if (source.AdminServClinicalServiceClaimOnly != null)
            {
                RxAdminServClinicalServiceClaimOnlyConverter.CopyTo(currentCulture, source.AdminServClinicalServiceClaimOnly, destination);
            }
            if (source.AdminServClientSupportAfterHospitalization != null)
            {
                RxAdminServClientSupportAfterHospitalizationConverter.CopyTo(currentCulture, source.AdminServClientSupportAfterHospitalization, destination);
            }
            if (source.AdminServWaiverFeeForLateRegistration != null)
            {
                // The late-registration waiver list goes through CloneGuidList here as well, as in
                // the opposite direction.
                RxAdminServWaiverFeeForLateRegistrationConverter.CopyTo(currentCulture, source.AdminServWaiverFeeForLateRegistration, destination);
            }
            if (source.AdminServPatientSupportProgram != null)
            {
                RxAdminServPatientSupportProgramConverter.CopyTo(currentCulture, source.AdminServPatientSupportProgram, destination);
            }
        }
    }
}
