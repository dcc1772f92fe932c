/*
 * Request to create an electronic refill authorization for a patient. It holds the prescriptions
 * grouped by health professional, a source, comment, urgency, consent status, priority and
 * communication reason. Boolean switches choose whether to send right after creation and whether
 * to print. Others choose whether the pharmacist is hidden and whether initials, request date and
 * clinical information are included.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Prescription;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroCreateElectronicRefillAuthorizationDataContract : DataContractBase
    {        
        [DataMember]
        public TorsaTroSourceERar Source { get; set; }

        /// <summary>
        /// Typed only as DataContractBase, so any derived contract can be sent here and the
        /// receiver has to cast it to the concrete type it expects.
        /// </summary>
        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public List<HealthProfessionalPrescriptionsDataContract> HealthProfessionalsPrescriptions { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public TorsaTroERarUrgency Urgency { get; set; }

        [DataMember]
        public TorsaTroERarPatientConsentStatus PatientConsentStatus { get; set; }

        [DataMember]
        public bool SendAfterCreation { get; set; }

        [DataMember]
        public bool Print { get; set; }

        /// <summary>
        /// Like the other booleans on this contract, these default to false when left unset.
        /// </summary>
        [DataMember]
        public bool HidePharmacist { get; set; }

        [DataMember]
        public bool IncludePharmacistInitials { get; set; }

        [DataMember]
        public bool IncludeRequestDate { get; set; }

        [DataMember]
        public bool IncludeClinicalInformation { get; set; }

        [DataMember]
        public PatientDocumentPriority Priority { get; set; }
        
        [DataMember]
        public string CommunicationReason { get; set; }
    }
}
