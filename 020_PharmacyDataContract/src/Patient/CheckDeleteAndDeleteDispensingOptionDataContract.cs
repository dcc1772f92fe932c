/*
 * Pairs a prescription id with a list of pharmacy dispensing option contracts, both serialized as
 * data members to travel together.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class CheckDeleteAndDeleteDispensingOptionDataContract
    {
        [DataMember]
        public long PrescriptionId { get; set; }

        [DataMember]
        public List<PharmacyDispensingOptionDataContract> DispensingOptions { get; set; }
    }
}
