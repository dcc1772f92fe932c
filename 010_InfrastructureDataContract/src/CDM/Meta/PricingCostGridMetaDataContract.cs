/*
 * Pairs a cost pricing grid header with its list of cost grid lines in one DataContract message.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM.Meta
{
    [DataContract]
    public class PricingCostGridMetaDataContract : DataContractBase
    {
        [DataMember]
        public PricingGridGridDataContract Grid { get; set; }

        [DataMember]
        public List<PricingCostGridLineDataContract> Lines { get; set; }
    }
}
