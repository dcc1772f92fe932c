/*
 * Request naming a patient by Guid and one prescription service, with a
 * RemovePrescriptionFromProgram flag; the matching response returns the refills plus the next
 * quantity and days supply.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroUpdatePreAuthorizationDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember] public Guid PatientUniqueId { get; set; }

        [DataMember] public PrescriptionServiceDataContract PrescriptionService { get; set; }

        [DataMember] public bool RemovePrescriptionFromProgram { get; set; }
    }
}
