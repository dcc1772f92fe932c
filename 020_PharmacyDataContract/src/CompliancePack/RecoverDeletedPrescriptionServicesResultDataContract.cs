/*
 * Splits the outcome of recovering deleted prescription services into two lists of
 * identifications: services recovered and services that could not be recovered.
 */
using Pharmacy.DataContract.Prescription;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class RecoverDeletedPrescriptionServicesResultDataContract
    {
        [DataMember]
        public List<PrescriptionServiceIdentificationDataContract> RecoveredServices { get; set; }

        [DataMember]
        public List<PrescriptionServiceIdentificationDataContract> NotRecoverableServices { get; set; }
    }
}
