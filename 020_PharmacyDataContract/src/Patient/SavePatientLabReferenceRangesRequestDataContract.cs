/*
 * Request to save lab reference ranges, built from the LabTest data contracts, for the one patient
 * identified by PatientUniqueId.
 */
using Pharmacy.DataContract.LabTest;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class SavePatientLabReferenceRangesRequestDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public List<LabReferenceRangeDataContract> LabReferenceRanges { get; set; }
    }
}
