/*
 * Groups a pack unique id, a decimal quantity, a date and a PricingGridOption into one
 * serializable request; the decimal type allows fractional quantities.
 */
using Infrastructure.DataContract.Pricing.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CalcPriceByQuantityDataContract
    {
        [DataMember]
        public Guid PackUniqueId { get; set; }
        [DataMember]
        public decimal Quantity { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public PricingGridOption PricingGridOption { get; set; }
    }
}
