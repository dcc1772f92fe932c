/*
 * Records a merge of compliance packs: the unique ids of the packs that were merged, and the
 * merged notes, each held as a merged patient related info contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class PatientCompliancePackMergeInfoDataContract
    {
        [DataMember]
        public List<Guid> MergedCompliancePackUniqueIds { get; set; }

        [DataMember]
        public List<MergedPatientRelatedInfoDataContract> MergedNotes { get; set; }
    }
}
