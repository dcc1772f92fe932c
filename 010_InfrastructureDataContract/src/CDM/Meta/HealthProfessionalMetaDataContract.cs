/*
 * Groups a health professional with its configuration and personalized data in one DataContract
 * message, so the three parts are sent and received together.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM.Meta
{
    [DataContract]
    public class HealthProfessionalMetaDataContract : DataContractBase
    {
        [DataMember]
        public HealthProfessionalDataContract HealthProfessional { get; set; }

        [DataMember]
        public HealthProfessionalConfigurationDataContract HealthProfessionalConfiguration { get; set; }

        [DataMember]
        public HealthProfessionalPersonalizedDataContract HealthProfessionalPersonalized { get; set; }
    }
}
