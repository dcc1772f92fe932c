/*
 * Claim builder for a professional service. It adds the service contract, the service, program,
 * price and acquisition codes, a product identifier, intervention codes, days supply, quantity and
 * manual overrides to the base builder's pharmacy, patient and cost data.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Ressource;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Claim
{
    public class ProfessionalServiceClaimBuilderDataContract : BaseClaimBuilderDataContract
    {
        [DataMember]
        public ProfessionalServiceDataContract ProfessionalService { get; set; }

        [DataMember]
        public string ServiceCode { get; set; }

        [DataMember]
        public string ProgramCode { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string PriceCode { get; set; }

        [DataMember]
        public string ServiceType { get; set; }

        [DataMember]
        public string[] InterventionCodes { get; set; }

        /// <summary>
        /// These are nullable, so a service sent without days supply or quantity stays null rather
        /// than 0.
        /// </summary>
        [DataMember]
        public short? DaysSupply { get; set; }

        [DataMember]
        public decimal? Quantity { get; set; }

        [DataMember]
        public string AcquisitionCode { get; set; }

        [DataMember]
        public ManualOverrideClaimFieldDataContract ManualOverrideClaimField { get; set; }
    }
}
