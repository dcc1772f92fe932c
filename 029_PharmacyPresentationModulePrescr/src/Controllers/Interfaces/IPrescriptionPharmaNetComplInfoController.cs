/*
 * Provides PharmaNet supplementary information: DIS and pharmacy licenses, list items and
 * pre-filled special considerations. It also builds import data from a prescription, in both a
 * synchronous and a callback form that take the same arguments. Product validation and DorvaFen
 * assignment checks report a boolean through callbacks. Several calls need the active province and
 * the patient's language.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionPharmaNetComplInfoController
    {
        HealthProfessionalLicenseDataContract GetHealthProfessionalDisLicense(Guid professionalUniqueId);
        string GetPharmacyLicense(Guid disThirdPartyUniqueId);
        ListItemDataContract GetListItem(Guid treatmentTypeUniqueId);
        /// <summary>
        /// Returns void, so any pre-filled values can only come back through changes to the objects
        /// that are passed in.
        /// </summary>
        void PreFillSpecialConsiderations(PatientDataContract patient, PrescriptionServiceSpecificDataContract prescriptionService, SpecialProgramDataContract specialProgram);
        void GetImportDataFromPrescription(PrescriptionServiceDataContract prescription, SoftwareLanguage patientLanguage, PriceType configDefaultCostBase, EnumCanadaProvince activeProvince, Action<PrescriptionServiceDataContract> callback);
        void CheckValidProduct(string productIdentifier, EnumCanadaProvince activeProvince, SoftwareLanguage patientLanguage, Action<bool> callback);
        void CheckAssignedDorvaFen(DisPrescriptionSpecificDataContract disData, EnumCanadaProvince activeProvince, SoftwareLanguage patientLanguage, Action<bool> callback);
        /// <summary>
        /// The synchronous form of the callback-based GetImportDataFromPrescription above, with
        /// identical parameters.
        /// </summary>
        PrescriptionServiceDataContract GetImportDataFromPrescription(PrescriptionServiceDataContract prescription, SoftwareLanguage patientLanguage, PriceType configDefaultCostBase, EnumCanadaProvince activeProvince);
    }
}
