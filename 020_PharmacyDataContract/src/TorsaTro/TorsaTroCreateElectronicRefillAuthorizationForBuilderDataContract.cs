/*
 * Builder-side variant of the refill authorization request. Instead of prescriptions grouped by
 * health professional, it carries a full PatientDataContract, a flat list of
 * TorsaTroPrescriptionDataContract and a single prescriber. It also has the source, comment,
 * urgency, consent status, a send-after-creation flag and a clinic OID.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroCreateElectronicRefillAuthorizationForBuilderDataContract : TorsaTroBaseElectronicRefillAuthorizationForBuilderDataContract
    {
        [DataMember]
        public TorsaTroSourceERar Source { get; set; }

        [DataMember]
        public PatientDataContract Patient { get; set; }

        /// <summary>
        /// Each element derives from TorsaTroBaseRequestDataContract and has its own Pharmacist and
        /// Prescriber members, separate from the Prescriber below.
        /// </summary>
        [DataMember]
        public List<TorsaTroPrescriptionDataContract> PrescriptionServices { get; set; }

        [DataMember]
        public HealthProfessionalDataContract Prescriber { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public TorsaTroERarUrgency Urgency { get; set; }

        [DataMember]
        public TorsaTroERarPatientConsentStatus PatientConsentStatus { get; set; }

        [DataMember]
        public bool SendAfterCreation { get; set; }

        [DataMember]
        public string ClinicOID { get; set; }
    }
}
