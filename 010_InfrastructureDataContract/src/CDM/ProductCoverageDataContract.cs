using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Product Coverage Data Contract
    /// </summary>
    [DataContract]
    public class ProductCoverageDataContract
    {
        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        [DataMember]
        public Guid? UniqueId { get; set; }

        /// <summary>
        /// Gets or sets the product unique identifier.
        /// </summary>
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the discount percentage.
        /// </summary>
        [DataMember]
        public decimal? DiscountPercentage { get; set; }

        /// <summary>
        /// Gets or sets the third party.
        /// </summary>
        [DataMember]
        public ThirdPartyDataContract ThirdParty { get; set; }

        /// <summary>
        /// Gets or sets the third party pin.
        /// </summary>
        [DataMember]
        public string Pin { get; set; }

        /// <summary>
        /// Gets or sets the pricing policy unique identifier.
        /// </summary>
        [DataMember]
        public Guid? PricingPolicyUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the pricing policy price code.
        /// </summary>
        [DataMember]
        public string PricingPolicyPriceCode { get; set; }
    }
}
