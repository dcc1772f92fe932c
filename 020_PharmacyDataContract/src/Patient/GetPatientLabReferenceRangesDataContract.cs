/*
 * Request for a patient's lab reference ranges. LabTestUniqueId is optional, and a flag covers
 * pharmacy-level ranges.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPatientLabReferenceRangesDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid? LabTestUniqueId { get; set; }

        [DataMember]
        public bool IncludePharmacyLevel { get; set; }
    }
}
