/*
 * Holds the claim values a caller sends in a request: the claim sequence, the requested amounts,
 * the first accepted payor card and the patient. It extends the base request, and both serializers
 * are told about the prescription service and professional service request subclasses.
 */
using Pharmacy.DataContract.Patient;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Claim
{
    [KnownType(typeof(PrescriptionServiceClaimRequestDataContract))]
    [KnownType(typeof(ProfessionalServiceClaimRequestDataContract))]
    [DataContract]
    [XmlInclude(typeof(PrescriptionServiceClaimRequestDataContract))]
    [XmlInclude(typeof(ProfessionalServiceClaimRequestDataContract))]
    public class BaseClaimRequestDataContract : BaseRequestDataContract
    {
        [DataMember]
        public int ClaimSequence { get; set; }

        [DataMember]
        public decimal AmountAlreadyClaimed { get; set; }

        [DataMember]
        public decimal RequestedFee { get; set; }

        [DataMember]
        // To not send to 3rd party, for tracking purpose by pms
        public decimal RequestedDrugCost { get; set; }

        [DataMember]
        public decimal RequestedMarkup { get; set; }

        [DataMember]
        public decimal RequestedSpecialServiceFee { get; set; }

        [DataMember]
        public PatientCardDataContract FirstAcceptedPayorCard { get; set; }

        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Patient has no DataMember attribute, so DataContractSerializer leaves it out, and on
        /// that path only PatientUniqueId identifies the patient.
        /// </summary>
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public decimal RequestedCompoundingCharge { get; set; }

        [DataMember]
        public DateTime? AdjudicationDate { get; set; }

        [DataMember]
        public int? TraceNumber { get; set; }
        /// <summary>
        /// Prix du produit Rgam pour ce patient
        /// </summary>
        [DataMember]
        public decimal? RequestedRgam { get; set; }
    }
}
