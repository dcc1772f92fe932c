/*
 * Request for a patient's lab results, with a flag to load establishment names.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPatientLabResultsDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public bool LoadEstablishmentName { get; set; }
    }
}
