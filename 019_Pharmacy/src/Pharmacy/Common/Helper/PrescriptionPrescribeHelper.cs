/*
 * Fills a prescription service with defaults for a new prescription by a local pharmacist, with
 * the authoritative source picked from the patient and the dorvaFenEnabled flag.
 */
using System;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.Common.Helper
{
    public class PrescriptionPrescribeHelper
    {
        public static void SetDefaultData(PatientDataContract patient, PrescriptionServiceDataContract prescriptionService, bool dorvaFenEnabled)
        {
            prescriptionService.PrescriptionSpecific.Attribute = PrescriptionAttribute.New;
            prescriptionService.PrescriptionSpecific.RxPrescriberType = RxPrescriberType.LocalPharmacist;
            prescriptionService.PrescriptionSpecific.RxAuthoritativeSource = GetDefaultAuthoritativeSource(patient, dorvaFenEnabled);
            // Replaces any existing indications with exactly one Local indication.
            prescriptionService.PrescriptionSpecific.PrescriptionIndications = new PrescriptionIndicationsDataContract
            {
                new PrescriptionIndicationDataContract
                {
                    IndicationType = IndicationType.Local
                }
            };
            // Guid.Empty here means no prescriber is set.
            prescriptionService.Common.PrescriberUniqueId = Guid.Empty;
        }

        public static RxAuthoritativeSource GetDefaultAuthoritativeSource(PatientDataContract patient, bool dorvaFenEnabled)
        {
            const RxAuthoritativeSource local = RxAuthoritativeSource.Pharmacy;
            if (!dorvaFenEnabled) return local;
            // Pat requires DisPatient present with Excluded exactly false, plus at least one PHN;
            // a null patient, null DisPatient, null Excluded or empty PHN list falls back to
            // Pharmacy.
            if (patient?.DisPatient?.Excluded == false && patient.PhnCollection?.Any() == true)
                return RxAuthoritativeSource.Pat;

            return local;
        }
    }
}
