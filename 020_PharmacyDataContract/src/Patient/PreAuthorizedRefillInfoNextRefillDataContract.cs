/*
 * Next-refill details for one pre-authorized refill: the refill itself, its patient, and two lists
 * of info items, those included and all the others.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PreAuthorizedRefillInfoNextRefillDataContract
    {
        [DataMember]
        public PreAuthorizedRefillDataContract PreAuthorizedRefill { get; set; }

        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public List<PreAuthorizedRefillInfoItemDataContract> Included { get; set; }

        [DataMember]
        public List<PreAuthorizedRefillInfoItemDataContract> AllOthers { get; set; }
    }
}
