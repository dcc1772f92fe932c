/*
 * Strips identifiers from imported prescription services: for each service it resets embedded
 * unique identifiers to Guid.Empty and zeroes the acquisition cost. CleanImportedDataContract
 * walks the array and hands each compound and health professional, from both the current and the
 * original common data, to the two public helpers, which can also be called on their own. All
 * changes are made in place on the objects inside the array.
 */
using System;
using Infrastructure.DataContract.CDM;
using Microsoft.Practices.ObjectBuilder2;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    ///     Represents certain extension methods for PrescriptionServicesDataContract.
    /// </summary>
    /// <remarks>
    ///     Furthermore the operations will work on the objects within the array rather than on the array itself.
    /// </remarks>
    public static class PrescriptionServicesDataContractExtensions
    {
        /// <summary>
        ///     Removes the identifiers from various objects embedded in the arrauy
        /// </summary>
        /// <param name="services">A not null array of PrescriptionServiceDataContract.</param>
        public static void CleanImportedDataContract(this PrescriptionServicesDataContract services)
        {
            if (services == null)
            {
                return;
            }


            // Null entries are skipped; every other entry is modified in place, so the caller's
            // objects change.
            foreach (var item in services)
            {
                if (item == null)
                {
                    continue;
                }

                // The patient link and the acquisition cost are reset along with the identifiers.
                item.PrescriptionSpecific.PatientUniqueId = Guid.Empty;
                item.PrescriptionServiceSpecific.AcquisitionCost = decimal.Zero;
                
                CleanCompound(item.Common.Compound);
                CleanHealthProfessional(item.Common.HealthProfessional);

                // OriginalCommon gets the same cleaning as Common, so neither keeps the old
                // identifiers.
                CleanCompound(item.OriginalCommon.Compound);
                CleanHealthProfessional(item.OriginalCommon.HealthProfessional);

                if (item.PrescriptionSpecific.HoaCalendar != null)
                {
                    item.PrescriptionSpecific.HoaCalendar.UniqueId = Guid.Empty;
                }

                // Each dispensing option and compliance pack has its own identifier, so each one
                // is cleared individually.
                if (item.PrescriptionSpecific.DispensingOptions != null)
                {
                    foreach (var option in item.PrescriptionSpecific.DispensingOptions)
                    {
                        option.UniqueId = Guid.Empty;
                    }
                }

                if (item.PrescriptionSpecific.PharmacyCompliancePacks != null)
                {
                    foreach (PharmacyCompliancePackDataContract pack in item.PrescriptionSpecific.PharmacyCompliancePacks)
                    {
                        pack.UniqueId = Guid.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the compound's own identifier first, then each composition entry's; a null
        /// compound or a null composition ends early, keeping whatever was cleared so far.
        /// </summary>
        public static void CleanCompound(PrescriptionCompoundDataContract compound)
        {
            if (compound == null)
            {
                return;
            }

            compound.UniqueId = Guid.Empty;

            if (compound.Composition == null)
            {
                return;
            }

            foreach (var composition in compound.Composition)
            {
                composition.UniqueId = Guid.Empty;
            }
        }

        /// <summary>
        /// Only the professional type's identifier is cleared and the other fields stay as they
        /// are; a null professional or a null type leaves nothing to do.
        /// </summary>
        public static void CleanHealthProfessional(HealthProfessionalDataContract healthProfessional)
        {
            if (healthProfessional == null)
            {
                return;
            }
            if (healthProfessional.ProfessionalType == null)
            {
                return;
            }
            healthProfessional.ProfessionalType.UniqueId = Guid.Empty;
        }
    }
}
