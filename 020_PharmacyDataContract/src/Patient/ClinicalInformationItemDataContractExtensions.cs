/*
 * Narrows a patient's clinical information items to two kinds: dispensing options whose type is
 * the compliance-pack option, and compliance packs flagged as the default option. Items whose item
 * code matches the externally prepared constant id are then dropped. A new list is always
 * returned, and it is empty when the input is null or empty.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
    public static class ClinicalInformationItemDataContractExtensions
    {
        public static List<ClinicalInformationItemDataContract> FilterPatientClinicalInformationsForPrescription(this IEnumerable<ClinicalInformationItemDataContract> clinicalInfos)
        {
            List<ClinicalInformationItemDataContract> result = new List<ClinicalInformationItemDataContract>();
            if (clinicalInfos == null || !clinicalInfos.Any()) return result;
            result.AddRange(clinicalInfos.Where(c =>
               (c is PharmacyDispensingOptionDataContract && ((PharmacyDispensingOptionDataContract)c).Type == Infrastructure.DataContract.Enum.DispensingOptionType.DispensingOptionCompliancePack)
               || (c is PharmacyCompliancePackDataContract && ((PharmacyCompliancePackDataContract)c).IsDefaultOption)
            ));

            result.RemoveAll(f => f.ItemCode != null && f.ItemCode.UniqueId == ConstantUniqueIds.ExternallyPrepared);

            return result;
        }
    }
}
