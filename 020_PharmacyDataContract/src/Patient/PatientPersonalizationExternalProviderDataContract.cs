/*
 * Subclass of the personalization contract whose second constructor fills itself by copying a
 * given personalization's fields through its Clone(target) overload.
 */
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.Patient
{
    public class PatientPersonalizationExternalProviderDataContract : PatientPersonalizationDataContract
    {
        public PatientPersonalizationExternalProviderDataContract()
        {
        }

        public PatientPersonalizationExternalProviderDataContract(PatientPersonalizationDataContract patientPersonalization)
        {
            patientPersonalization.Clone(this);
        }
    }
}
