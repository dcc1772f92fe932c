/*
 * Serializable record of federal, provincial and harmonized tax amounts with a total amount and a
 * total tax, cloneable field by field.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Common
{
    [DataContract]
    public class SalesTaxesDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public Decimal FederalAmount { get; set; }

        [DataMember]
        public Decimal ProvincialAmount { get; set; }

        [DataMember]
        public Decimal HarmonizedAmount { get; set; }

        [DataMember]
        public Decimal TotalAmount { get; set; }

        [DataMember]
        public decimal TotalTax { get; set; }

        /// <summary>
        /// Builds a new instance copying Id, UniqueId and the five amounts. Nothing here derives
        /// TotalAmount or TotalTax from the other amounts, so a clone keeps whatever totals the
        /// source held.
        /// </summary>
        public Object Clone()
        {
            var clone = new SalesTaxesDataContract
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                FederalAmount = this.FederalAmount,
                ProvincialAmount = this.ProvincialAmount,
                HarmonizedAmount = this.HarmonizedAmount,
                TotalAmount = this.TotalAmount,
                TotalTax = this.TotalTax
            };
            return clone;
        }
    }
}
