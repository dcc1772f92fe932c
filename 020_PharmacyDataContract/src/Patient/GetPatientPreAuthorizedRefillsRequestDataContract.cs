/*
 * Request for a patient's pre-authorized refills, selected by patient unique id, with flags for
 * filling the prescription list and including auto refills.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPatientPreAuthorizedRefillsRequestDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public bool FillPrescriptionList { get; set; }

        [DataMember]
        public bool IncludeAutoRefill { get; set; }
    }
}
