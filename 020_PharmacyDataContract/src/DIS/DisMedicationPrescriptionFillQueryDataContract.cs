/*
 * Query request that carries the prescription and the patient for a medication prescription fill
 * lookup, on top of the DisRequestDataContract fields.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.DIS
{
    public class DisMedicationPrescriptionFillQueryDataContract : DisRequestDataContract
    {
        [DataMember]
        public PrescriptionServiceDataContract Prescription { get; set; }
        [DataMember]
        public PatientDataContract Patient { get; set; }
    }
}
