/*
 * Serializable set of federal, provincial and harmonized tax rates, cloneable field by field.
 */
using System;
using System.Runtime.Serialization;


namespace Infrastructure.DataContract.Common
{
    [DataContractAttribute]
    public class TaxRatesDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public Decimal FederalRate { get; set; }

        [DataMember]
        public Decimal ProvincialRate { get; set; }

        [DataMember]
        public Decimal HarmonizedRate { get; set; }

        /// <summary>
        /// Returns a new instance with Id, UniqueId and the three rates copied as they are; nothing
        /// is recomputed.
        /// </summary>
        public Object Clone()
        {
            var clone = new TaxRatesDataContract
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                FederalRate = this.FederalRate,
                ProvincialRate = this.ProvincialRate,
                HarmonizedRate = this.HarmonizedRate
            };
            return clone;
        }
    }
}
