/*
 * Classifies an external DIS patient record into a DisPatientState through one static method.
 */
using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
    public class DisPatientStateUtil
    {
        public static DisPatientState GetPatientState(ExternalPatientDataContract disPatient)
        {
            if (disPatient == null)
                return DisPatientState.None;

            // Exclusion is checked before the key, so an excluded patient that also has a key
            // still yields Excluded; a null or false Excluded falls through to the key test, and
            // no key gives None.
            if (disPatient.Excluded.HasValue)
            {
                if (disPatient.Excluded.Value)
                {
                    return DisPatientState.Excluded;
                }
            }

            if (!string.IsNullOrEmpty(disPatient.PatientKey))
            {
                return DisPatientState.HasKey;
            }

            return DisPatientState.None;
        }
    }
}
