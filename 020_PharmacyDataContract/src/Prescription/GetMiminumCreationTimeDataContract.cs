/*
 * Serializable pairing of one patient unique id with an array of prescription service unique ids.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetMiminumCreationTimeDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid[] PrescriptionServiceUniqueIds { get; set; }

    }
}
