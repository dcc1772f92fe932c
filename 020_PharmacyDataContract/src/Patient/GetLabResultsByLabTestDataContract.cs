/*
 * Request for one patient's results on a single lab test, with flags to also return deleted
 * results and to load each establishment's name.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetLabResultsByLabTestDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid LabTestUniqueId { get; set; }

        [DataMember]
        public bool IncludeDeletedLabResults { get; set; }

        [DataMember]
        public bool LoadEstablishmentName { get; set; }
    }
}
