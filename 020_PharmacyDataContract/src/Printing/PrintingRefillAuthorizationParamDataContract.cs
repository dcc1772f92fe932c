/*
 * Refill authorization print request. It adds a comment, a list of health-professional
 * prescription contracts, flags for optional content such as the pharmacist, initials, request
 * date and clinical information, a document priority and a communication reason.
 */
using Infrastructure.DataContract.Prescription;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintingRefillAuthorizationParamDataContract : PrintingParamDataContract
    {
        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// Uses the contract from Infrastructure.DataContract.Prescription, not the Pharmacy
        /// prescription namespace.
        /// </summary>
        [DataMember]
        public List<HealthProfessionalPrescriptionsDataContract> Prescriptions { get; set; }

        [DataMember]
        public bool IncludeAdditionalInfo { get; set; }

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
