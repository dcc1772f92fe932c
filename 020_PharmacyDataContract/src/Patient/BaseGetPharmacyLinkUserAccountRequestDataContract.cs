/*
 * Abstract base for requests that load a pharmacy-link user account, carrying which profile
 * sections of the patient to load.
 */
using Pharmacy.DataContract.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public abstract class BaseGetPharmacyLinkUserAccountRequestDataContract
    {
        [DataMember]
        public LoadProfileSection PatientSectionsToLoad { get; set; }

        public BaseGetPharmacyLinkUserAccountRequestDataContract()
        {
            // The flags are OR-combined; DataContractSerializer skips constructors, so this
            // default holds only for instances created in code.
            PatientSectionsToLoad = LoadProfileSection.Demographic | LoadProfileSection.PatientPaymentCards | LoadProfileSection.PatientPharmacyLinks;
        }
    }
}
