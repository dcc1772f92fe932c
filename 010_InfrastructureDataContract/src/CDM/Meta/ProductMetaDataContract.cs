/*
 * Groups a product with its identifier, personalized data and configuration in one DataContract
 * message, so the four parts are sent and received together.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM.Meta
{
    [DataContract]
    public class ProductMetaDataContract : DataContractBase
    {
        [DataMember]
        public ProductDataContract Product { get; set; }

        [DataMember]
        public ProductIdentifierDataContract ProductIdentifier { get; set; }

        [DataMember]
        public ProductPersonalizedDataContract ProductPersonalized { get; set; }

        [DataMember]
        public ProductConfigurationDataContract ProductConfiguration { get; set; }
    }
}
