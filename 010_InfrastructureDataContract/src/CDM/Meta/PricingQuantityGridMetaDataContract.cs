/*
 * Pairs a quantity pricing grid header with its list of quantity grid lines in one DataContract
 * message.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM.Meta
{
    [DataContract]
    public class PricingQuantityGridMetaDataContract : DataContractBase
    {
        [DataMember]
        public PricingGridGridDataContract Grid { get; set; }

        [DataMember]
        public List<PricingQuantityGridLineDataContract> Lines { get; set; }
    }
}
