using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Pricing
{
    /// <summary>
    /// The pricing information of a price code: the cost base it prices from and the cost bases to
    /// use instead, in order, when the product has no price of that base.
    /// </summary>
    [DataContract]
    public class PricingPriceCodeDataContract
    {
        [DataMember]
        public PriceType CostBase { get; set; }

        [DataMember]
        public PriceType[] AlternateCostBases { get; set; }
    }
}
