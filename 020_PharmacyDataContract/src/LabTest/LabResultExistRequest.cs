/*
 * Serialized request pairing a lab test unique id with an array of lab test units.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.LabTest
{
    [DataContract]
    public class LabResultExistRequest
    {
        [DataMember]
        public Guid LabTestUniqueId { get; set; }
        [DataMember]
        public LabTestUnit[] Units { get; set; }
    }
}
