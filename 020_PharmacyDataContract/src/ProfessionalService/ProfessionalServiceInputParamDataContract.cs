/*
 * Carries the parameters of a professional service request: its type, subtype, source and
 * operation, the patient, product and health professional it concerns, and the selected
 * prescription and electronic prescription services. Patient, product and health professional are
 * plain DataContractBase references, while the Dis variants carry full product and professional
 * contracts.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Pharmacy.DataContract.ProfessionalService.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ProfessionalService
{
    [DataContract]
    public class ProfessionalServiceInputParamDataContract : DataContractBase
    {
        /// <summary>
        /// Type and Subtype are not nullable here, so when either is left unset it arrives as the
        /// enum's default value rather than null.
        /// </summary>
        [DataMember]
        public ProfessionalServiceType Type { get; set; }
        [DataMember]
        public ProfessionalServiceSource Source { get; set; }
        [DataMember]
        public ProfessionalServiceOperation Operation { get; set; }
        [DataMember]
        public DataContractBase Patient { get; set; }
        [DataMember]
        public DataContractBase Product { get; set; }
        [DataMember]
        public DataContractBase HealthProfessional { get; set; }
        [DataMember]
        public ProductDataContract DisProduct { get; set; }
        [DataMember]
        public HealthProfessionalDataContract DisHealthProfessional { get; set; }
        [DataMember]
        public long? RxNumber { get; set; }
        [DataMember]
        public Guid[]? SelectedPrescriptionServices { get; set; }
        [DataMember]
        public ProfessionalServiceSubtype Subtype { get; set; }
        [DataMember]
        public string? Payload { get; set; }
        [DataMember]
        public string? ProfessionalServiceSavedServiceData { get; set; }
        [DataMember]
        public VigilancePortalPrescriptionService[]? SelectedElectronicPrescriptionServices { get; set; }
    }
}
