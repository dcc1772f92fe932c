/*
 * Holds only the header of a product pricing grid, with no line list.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM.Meta
{
    [DataContract]
    public class PricingProductGridMetaDataContract : DataContractBase
    {
        [DataMember]
        public PricingGridGridDataContract Grid { get; set; }
    }
}
