/*
 * Pairs a fixed pricing grid header with its list of fixed grid lines in one DataContract message.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM.Meta
{
    [DataContract]
    public class PricingFixedGridMetaDataContract : DataContractBase
    {
        [DataMember]
        public PricingGridGridDataContract Grid { get; set; }

        [DataMember]
        public List<PricingFixedGridLineDataContract> Lines { get; set; }
    }
}
