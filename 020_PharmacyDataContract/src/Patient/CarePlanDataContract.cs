/*
 * Serializable care plan entry linked to a patient through PatientUniqueId, carrying a name, a
 * status and an alert flag.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class CarePlanDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public CarePlanStatus Status { get; set; }

        [DataMember]
        public bool IsAlert { get; set; }


        /// <summary>
        /// Builds a new instance by copying Id, UniqueId and the four members declared here one by
        /// one; a member added later is only carried over once it is added to this initializer.
        /// </summary>
        public object Clone()
        {
            return new CarePlanDataContract()
            {
                Id = Id,
                UniqueId = UniqueId,
                PatientUniqueId = PatientUniqueId,
                Name = Name,
                Status = Status,
                IsAlert = IsAlert
            };
        }
    }
}
