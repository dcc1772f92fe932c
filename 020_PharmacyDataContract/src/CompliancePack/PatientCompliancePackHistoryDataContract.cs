/*
 * Bundles a compliance pack with its signed versions, a flag for unsigned changes, and the current
 * Rx count, which can be set against each version's RxCount.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class PatientCompliancePackHistoryDataContract
    {
        [DataMember]
        public PatientCompliancePackDataContract PatientCompliancePack { get; set; }

        [DataMember]
        public List<PatientCompliancePackVersionDataContract> Versions { get; set; }

        [DataMember]
        public bool HasUnsignedChanges { get; set; }

        [DataMember]
        public int CurrentRxCount { get; set; }
    }
}
