using Infrastructure.DataContract.ExternalSystem.Enum;
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Claim
{
    /// <summary>
    /// Common base for claim requests to an external adjudicator: the card, the message type, and
    /// the third-party data.
    /// </summary>
    [DataContract]
    public class BaseRequestDataContract
    {
        /// <summary>
        /// Représente les informations de la carte du client
        /// </summary>
        [DataMember]
        public PatientCardDataContract InsuranceCard { get; set; }

        /// <summary>
        /// Représente le type de messages TAG112 (Envoyer une réclamation pour un Client ou Envoyer une fausse Réclamation pour calculer les montants à payés par le bénéficiaire)
        /// </summary>                
        [DataMember]
        public ExternalSystemMessages ExternalSystemMessage { get; set; }

        [DataMember]
        public PreBuildedClaimDataContract PreBuildedClaim { get; set; }

        [DataMember]
        public Guid? ThirdPartyUniqueId { get; set; }

        [DataMember]
        public string ThirdPartyAdjudicatorConfigurationBin { get; set; }

        /// <summary>
        /// When true, the older RAMQ number is used for the request.
        /// </summary>
        [DataMember]
        public bool UseOldRamqNumber { get; set; }
    }
}
