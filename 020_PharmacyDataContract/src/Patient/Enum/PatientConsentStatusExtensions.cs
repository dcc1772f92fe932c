/*
 * Turns a consent form state, read as a set of flags, into the list of matching patient consent
 * statuses. Each set flag is matched to a PatientConsentStatus by name, ignoring case, and kept
 * only when the result is defined and not Undefined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient.Enum
{
    public static class PatientConsentStatusExtensions
    {
        public static List<PatientConsentStatus> ToAllowedPatientConsentStatus(this ConsentFormState consentFormState)
        {
            var result = new List<PatientConsentStatus>();

            foreach (var enumFlag in GetFlags(consentFormState))
            {
                // Convert enum flag to patient enum flag
                System.Enum.TryParse(enumFlag.ToString(), true, out PatientConsentStatus patientConsentStatus);

                // If it is a real patient consent status
                if (System.Enum.IsDefined(typeof(PatientConsentStatus), patientConsentStatus) && patientConsentStatus != PatientConsentStatus.Undefined)
                {
                    result.Add(patientConsentStatus);
                }
            }

            return result;
        }

        private static IEnumerable<System.Enum> GetFlags(System.Enum input)
        {
            // Keeps each defined value for which input.HasFlag is true, in GetValues order; a zero
            // value, if defined, always passes.
            return System.Enum.GetValues(input.GetType()).Cast<System.Enum>().Where(input.HasFlag);
        }
    }
}
