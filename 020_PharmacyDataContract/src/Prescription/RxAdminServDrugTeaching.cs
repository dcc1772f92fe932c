/*
 * Points to a drug-teaching prescription service by unique id; null when none is linked.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxAdminServDrugTeaching
    {
        [DataMember]
        public Guid? DrugTeachingPrescriptionServiceUniqueId { get; set; }
    }
}
