/*
 * Pairs a prescription id with a list of pharmacy compliance pack contracts, both serialized as
 * data members to travel together.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class CheckDeleteAndDeleteCompliancePackDataContract
    {
        [DataMember]
        public long PrescriptionId { get; set; }

        [DataMember]
        public List<PharmacyCompliancePackDataContract> CompliancePacks { get; set; }
    }
}
