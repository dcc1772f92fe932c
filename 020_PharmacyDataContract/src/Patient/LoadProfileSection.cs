/*
 * Bit flags that choose which patient profile sections to load. Each member is one bit, so
 * sections combine with | and are tested with &.
 */
using System;
namespace Pharmacy.DataContract.Patient
{
    [Flags]
    public enum LoadProfileSection
    {
        Demographic = 0x1,
        DispensingOption = 0x2,
        ClinicalInformation = 0x4,
        Coverage = 0x8,
        PatientProfessionalService = 0x10,
        Authorization = 0x20,
        Account = 0x40,
        PatientGroups = 0x80,
        PharmacyCompliancePack = 0x100,
        CompliancePackOutputSummaries = 0x200,
        Family = 0x400,
        HasFamily = 0x800,
        Personalization = 0x1000,
        PatientCareProviders = 0x2000,
        Images = 0x4000,
        Incidents = 0x10000,
        PharmacyLinkTaskItems = 0x20000,
        Vaccinations = 0x40000,
        PatientConsents = 0x80000,
        PatientPaymentCards = 0x100000,
        PatientPharmacyLinks = 0x200000,
        CommerceAccountExternalInfo = 0x400000,
        /// <summary>
        /// Historical prescriptions of the patient; not part of All, requested on its own.
        /// </summary>
        LoadHistoricalPrescription = 0x800000,
        /// <summary>
        /// All is 0x5F7FFF. It holds every bit from Demographic to Images, plus Incidents through
        /// PatientPaymentCards, plus CommerceAccountExternalInfo. It leaves out
        /// PatientPharmacyLinks (0x200000) and LoadHistoricalPrescription, so a caller who wants
        /// those must OR them in.
        /// </summary>
        All = Demographic | DispensingOption | ClinicalInformation | Coverage | PatientProfessionalService | Authorization | Account |
              PatientGroups | PharmacyCompliancePack | CompliancePackOutputSummaries | Family | HasFamily |
              Personalization | PatientCareProviders | Images | Incidents | PharmacyLinkTaskItems | Vaccinations | PatientConsents | PatientPaymentCards | CommerceAccountExternalInfo,
        /// <summary>
        /// Clears only the Family bit: 0x5F7FFF &amp; ~0x400 gives 0x5F7BFF, so HasFamily stays
        /// set.
        /// </summary>
        PatientProfileSections = All & ~(Family)
    }
}
