/*
 * Defines the request for a price quote on one pack and a lighter read model of a product's
 * pricing settings. PricingQuoteDataContract marks its identifying inputs (pack, price code,
 * quantity, duration) Required, with messages and labels from PriceQuoteDataContractRes. It also
 * carries optional context: the pack, its sizes, quantity prices, price list, date and pricing
 * policy. PricingInfoReadDataContract has no serialization or validation attributes, and
 * PricingCalculationDataContract extends it.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;

#endregion

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class PricingQuoteDataContract : CdmDataContractBase
    {
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(PriceQuoteDataContractRes), ErrorMessageResourceName = "PackUniqueIdRequired")]
        [Display(
            ResourceType = typeof(PriceQuoteDataContractRes),
            Name = "PackUniqueId"
            )]
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// Required on a string rejects null, empty and whitespace-only values. The label and
        /// message use the PricingGrid resource name rather than PriceCode.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(PriceQuoteDataContractRes), ErrorMessageResourceName = "PricingGridRequired")]
        [Display(
            ResourceType = typeof(PriceQuoteDataContractRes),
            Name = "PricingGrid")
        ]
        public string PriceCode { get; set; }

        [DataMember]
        [Required(ErrorMessageResourceType = typeof(PriceQuoteDataContractRes), ErrorMessageResourceName = "QuantityRequired")]
        [Display(
            ResourceType = typeof(PriceQuoteDataContractRes),
            Name = "Quantity")
        ]
        public decimal Quantity { get; set; }

        [DataMember]
        [Required(ErrorMessageResourceType = typeof(PriceQuoteDataContractRes), ErrorMessageResourceName = "DurationRequired")]
        [Display(
            ResourceType = typeof(PriceQuoteDataContractRes),
            Name = "Duration")
        ]
        public decimal Duration { get; set; }

        /// <summary>
        /// RequestedUpc has a label but no Required attribute, so it is optional.
        /// </summary>
        [DataMember]
        [Display(
            ResourceType = typeof(PriceQuoteDataContractRes),
            Name = "Upc")
        ]
        public string RequestedUpc { get; set; }

        [DataMember]
        public PackDataContract Pack { get; set; }

        /// <summary>
        /// None of these sequences is initialized, so each is null unless the sender supplies it.
        /// </summary>
        [DataMember]
        public IEnumerable<PriceByQuantityDataContract> PricesByQuantity { get; set; }

        [DataMember]
        public IEnumerable<PackSizeDataContract> PackSizes { get; set; }

        [DataMember]
        public IEnumerable<PriceDataContract> Prices { get; set; }

        /// <summary>
        /// Date is nullable, and no validation attribute constrains it.
        /// </summary>
        [DataMember]
        public DateTime? Date { get; set; }

        [DataMember]
        public PricingPolicyDataContract PricingPolicy { get; set; }
    }

    /// <summary>
    /// Unlike the quote above, no member here carries DataMember or a validation attribute.
    /// </summary>
    public class PricingInfoReadDataContract : DataContractBase
    {
        public string PriceCode { get; set; }
        public string ProductFeeSession { get; set; }
        public string ProductFeeCode { get; set; }
        public bool IsCompound { get; set; }
        public short? CompoundingTime { get; set; }
        public bool IsForExternalPreparation { get; set; }
        public PricingPolicyDataContract PricingPolicy { get; set; }
    }
}
