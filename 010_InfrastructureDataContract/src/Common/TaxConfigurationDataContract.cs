/*
 * Serializable tax rule tying a taxable category and a Canadian province to a decimal rate,
 * cloneable field by field.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Common
{
    [DataContract]
    public class TaxConfigurationDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public EnumTaxable TaxableAttribute { get; set; }

        [DataMember]
        public EnumCanadaProvince Province { get; set; }

        [DataMember]
        public Decimal Rate { get; set; }

        /// <summary>
        /// Copies Id, UniqueId and the three rule fields into a new instance; the rule fields are
        /// enums and a decimal, so the copy shares none of them.
        /// </summary>
        public Object Clone()
        {
            var clone = new TaxConfigurationDataContract
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                TaxableAttribute = this.TaxableAttribute,
                Rate = this.Rate,
                Province = this.Province
            };
            return clone;
        }
    }
}
