/*
 * Describes how one third party covers one pack, keyed by the two unique ids. It holds a PIN, a
 * discount, a conversion factor and the third party's own pack code, and Clone copies it.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class PackCoverageDataContract : ICloneable
    {
        [DataMember]
        public Guid PackUniqueId { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public string Pin { get; set; }

        /// <summary>
        /// Both are nullable decimals, so missing values stay null rather than becoming zero.
        /// </summary>
        [DataMember]
        public decimal? DiscountPercentage { get; set; }
        [DataMember]
        public decimal? ConversionFactor { get; set; }
        [DataMember]
        public string ThirdPartyPackCode { get; set; }

        [DataMember]
        public bool NegotiatedCeiling { get; set; }

        /// <summary>
        /// Every field is a value type, a nullable value or a string, so this member-by-member copy
        /// shares nothing mutable with the original.
        /// </summary>
        public object Clone()
        {
            return new PackCoverageDataContract()
            {
                PackUniqueId = PackUniqueId,
                ThirdPartyUniqueId = ThirdPartyUniqueId,
                Pin = Pin,
                DiscountPercentage = DiscountPercentage,
                ConversionFactor = ConversionFactor,
                ThirdPartyPackCode = ThirdPartyPackCode,
                NegotiatedCeiling = NegotiatedCeiling,
            };
        }
    }
}
