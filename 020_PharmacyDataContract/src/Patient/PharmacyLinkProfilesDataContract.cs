/*
 * Groups the pharmacy links of one profile into a main account, a deferred registration link and
 * four arrays, and deep-copies them through each link's own Clone. Clone() creates an empty
 * instance and fills it through the overload, which can also refresh an existing target in place.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// La représentation d'une liste de profils de pharmacie lié à un compte utilisateur Care Path (i.e. patient, invitation à s'inscrire, fusionné à un autre
    /// profil de patient dans la même pharmacie...)
    /// </summary>
    [DataContract]
    public class PharmacyLinkProfilesDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public PatientPharmacyLinkDataContract MainAccount { get; set; }
        [DataMember]
        public PatientPharmacyLinkDataContract DeferredRegistrationLink { get; set; }
        [DataMember]
        public PatientPharmacyLinkDataContract[] Dependents { get; set; }
        [DataMember]
        public PatientPharmacyLinkDataContract[] Caregivers { get; set; }
        [DataMember]
        public PatientPharmacyLinkDataContract[] SharedProfiles { get; set; }
        [DataMember]
        public PatientPharmacyLinkDataContract[] SharingToProfiles { get; set; }

        public object Clone()
        {
            PharmacyLinkProfilesDataContract patientPharmacyLinkProfiles = new PharmacyLinkProfilesDataContract();

            Clone(patientPharmacyLinkProfiles);

            return patientPharmacyLinkProfiles;
        }

        /// <summary>
        /// Overwrites all six link members of the target with copies; null members and null arrays
        /// stay null, but a null element inside an array throws NullReferenceException. Inherited
        /// members such as Id are not written.
        /// </summary>
        public void Clone(PharmacyLinkProfilesDataContract pharmacyLinkProfiles)
        {
            pharmacyLinkProfiles.MainAccount = (PatientPharmacyLinkDataContract)MainAccount?.Clone();
            pharmacyLinkProfiles.DeferredRegistrationLink = (PatientPharmacyLinkDataContract)DeferredRegistrationLink?.Clone();
            // Arrays are rebuilt with ToArray, so the copy never shares an array with the source.
            pharmacyLinkProfiles.Dependents = Dependents?.Select(d => (PatientPharmacyLinkDataContract)d.Clone()).ToArray();
            pharmacyLinkProfiles.Caregivers = Caregivers?.Select(d => (PatientPharmacyLinkDataContract)d.Clone()).ToArray();
            pharmacyLinkProfiles.SharedProfiles = SharedProfiles?.Select(d => (PatientPharmacyLinkDataContract)d.Clone()).ToArray();
            pharmacyLinkProfiles.SharingToProfiles = SharingToProfiles?.Select(d => (PatientPharmacyLinkDataContract)d.Clone()).ToArray();
        }
    }
}
