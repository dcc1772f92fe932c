/*
 * Serializable pair that ties a patient-pharmacy link's unique id to a task progression record.
 * Both members are plain properties with no logic.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientPharmacyLinkTaskDataContract
    {
        [DataMember]
        public Guid PatientPharmacyLinkUniqueId { get; set; }

        [DataMember]
        public TaskProgressionDataContract TaskProgression { get; set; }
    }
}
