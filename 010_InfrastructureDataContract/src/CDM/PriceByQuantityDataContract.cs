using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// PriceByQuantity Data contract 
    /// </summary>
    [DataContract]
    public class PriceByQuantityDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PriceByQuantityDataContract"/> class.
        /// </summary>
        public PriceByQuantityDataContract()
        {
            // The constructor sets 0 explicitly, which already meets the Range lower bound of 0
            // and the price pattern once formatted, so a fresh tier passes validation before a
            // price is entered.
            this.PriceValue = 0.0000m;
        }

        /// <summary>
        /// Gets or sets the Price.
        /// </summary>
        /// <value>
        /// The price value.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(PriceByQuantityDataContractRes), ErrorMessageResourceName = "PriceValueRequired")]
        [RegularExpression(@"^\d{1,9}(?:[.,]\d{1,4})?$", ErrorMessageResourceType = typeof(PriceByQuantityDataContractRes), ErrorMessageResourceName = "PriceValueNotValid")]
        [Display(ResourceType = typeof(PriceByQuantityDataContractRes), Name = "PriceValue")]
        [Range(0.0, double.MaxValue, ErrorMessageResourceType = typeof(PriceByQuantityDataContractRes), ErrorMessageResourceName = "MinPriceOutOfRange")]
        [DisplayFormat(DataFormatString = "{0:F4}", ApplyFormatInEditMode = true)]
        public decimal PriceValue { get; set; }

        /// <summary>
        /// Gets or sets the pack unique identifier.
        /// </summary>
        /// <value>
        /// The pack unique identifier.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PriceByQuantityDataContractRes), Name = "PackUniqueId")]
        [RecordMeaningful]
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the Quantity.
        /// </summary>
        /// <value>
        /// The quantity value.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(PriceByQuantityDataContractRes), ErrorMessageResourceName = "QuantityRequired")]
        [RegularExpression(@"^\d{1,6}(?:[.,]\d{1,2})?0*$", ErrorMessageResourceType = typeof(PriceByQuantityDataContractRes), ErrorMessageResourceName = "QuantityValueNotValid")]
        [Display(ResourceType = typeof(PriceByQuantityDataContractRes), Name = "Quantity")]
        [Range(0.0, 9999.99, ErrorMessageResourceType = typeof(PriceByQuantityDataContractRes), ErrorMessageResourceName = "MinMaxQuantityOutOfRange")]
        [RecordMeaningful]
        public decimal Quantity { get; set; }
    }
}
