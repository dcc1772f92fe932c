using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Ressource;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Claim
{
    /// <summary>
    /// Backoffice will always see the real values in the PrescriptionServiceDataContract (ex: If prescriber is not found for some reason we will sen the prescriber inside the contract, pharmacy service will try to see if there is a fallback option for this prescriber)
    /// This contract is used for the response.
    /// </summary>
    public class PrescriptionServiceClaimBuilderDataContract : BaseClaimBuilderDataContract
    {
        ///<summary>
        ///This data is loaded by TransactionServices in LoadRelatedData method. 
        ///This allow to have a data validation when a ClaimRequest is send and to keep track of modification
        ///between multiple claimRequest especially in ClaimCore (ex: modifying a Prescription because prescriber could not be found)
        ///</summary>
        [DataMember]
        public PrescriptionServiceDataContract Prescription { get; set; }

        /// <summary>
        /// One entry per compound ingredient; null or empty for a non-compound prescription.
        /// </summary>
        [DataMember]
        public List<PrescriptionCompoundClaimBuilderDataContract> CompoundCompositions { get; set; }

        [DataMember]
        public string ForcedInterventionCode { get; set; }

        [DataMember]
        public string MedicalReasonReference { get; set; }

        [DataMember]
        /// <summary>
        /// This information is available only when the PrescriptionServiceClaimBuilderDataContract is used to create the request
        /// </summary>
        public string MedicalConditionReasons { get; set; }

        /// <summary>
        /// Prescription linked to this one; it travels as a separate full contract next to
        /// Prescription.
        /// </summary>
        [DataMember]
        public PrescriptionServiceDataContract RelatedPrescriptionService { get; set; }

        [DataMember]
        public ManualOverrideClaimFieldDataContract ManualOverrideClaimField { get; set; }

        [DataMember]
        public PackThirdPartyCoverageDataContract PackThirdPartyCoverage { get; set; }

        /// <summary>
        /// Used by RAMQ interface to keep track of the prices of pack/products in RAMQ file
        /// </summary>
        [DataMember]
        public List<Tuple<string, decimal>> RamqProductPrices { get; set; }

        /// <summary>
        /// Prix du produit Rgam pour ce patient
        /// </summary>
        [DataMember]
        public decimal? RequestedRgam { get; set; }

        /// <summary>
        /// Subtype used when the prescription claim is a clinical service.
        /// </summary>
        [DataMember]
        public ClinicalServiceSubTypeDataContract ClinicalServiceSubType { get; set; }
    }
}
