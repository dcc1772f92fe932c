/*
 * Request carrying a batch of prescription entries for one patient, named by PatientUniqueId; the
 * task queue contract registers it as a known type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroAddPrescriptionEmarDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public List<TorsaTroPrescriptionEmarDataContract> Prescriptions { get; set; }

        [DataMember]
        public Guid PatientUniqueId { get; set; }
    }
}
