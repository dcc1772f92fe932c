/*
 * Reads an external provider personalization's Value as a GUID, returning Guid.Empty for a null
 * personalization or a value that does not parse, so it never throws.
 */
using System;

namespace Pharmacy.DataContract.Patient
{
    public static class PatientPersonalizationDataContractExtensions
    {
        public static Guid ServiceUniqueId(this PatientPersonalizationExternalProviderDataContract patientPersonalization)
        {
            if (patientPersonalization == null
                || !Guid.TryParse(patientPersonalization.Value, out var uniqueId))
            {
                return Guid.Empty;
            }

            return uniqueId;
        }
    }
}
