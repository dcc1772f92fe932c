/*
 * Request for a patient's latest lab results, with flags to include deleted lab tests and to load
 * establishment names.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPatientLastestLabResultsDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public bool IncludeDeletedLabTest { get; set; }

        [DataMember]
        public bool LoadEstablishmentName { get; set; }
    }
}
