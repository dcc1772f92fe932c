/*
 * Pairs a unit pricing grid header with a single unit line rather than a list.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM.Meta
{
    [DataContract]
    public class PricingUnitGridMetaDataContract : DataContractBase
    {
        [DataMember]
        public PricingGridGridDataContract Grid { get; set; }

        [DataMember]
        public PricingUnitGridLineDataContract Line { get; set; }
    }
}
