using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Price data contract.
    /// </summary>
    [DataContract]
    public class PriceDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the pack unique identifier.
        /// </summary>
        /// <value>
        /// The pack unique identifier.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(PriceDataContractRes), Name = "PackUniqueId")]
        [RecordMeaningful]
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the price value.
        /// </summary>
        /// <value>
        /// The price value.
        /// </value>
        [DataMember]
        [StandardImportField]
        [RegularExpression(@"^\d{1,9}(?:[.,]\d{1,4})?$", ErrorMessageResourceType = typeof(PriceDataContractRes), ErrorMessageResourceName = "PriceValueNotValid")]
        [Display(ResourceType = typeof(PriceDataContractRes), Name = "PriceValue")]
        [Range(0.0, double.MaxValue, ErrorMessageResourceType = typeof(PriceDataContractRes), ErrorMessageResourceName = "MinPriceOutOfRange")]
        [DisplayFormat(DataFormatString = "{0:F4}", ApplyFormatInEditMode = true)]
        public decimal? PriceValue { get; set; }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>
        /// The start date.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PriceDataContractRes), Name = "StartDate")]
        [DateRange(ErrorMessageResourceType = typeof(PriceDataContractRes), ErrorMessageResourceName = "StartDateInvalid")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Gets or sets the previous price value.
        /// </summary>
        /// <value>
        /// The previous price value.
        /// </value>
        [DataMember]
        [StandardImportField]
        [RegularExpression(@"^\d{1,9}(?:[.,]\d{1,4})?$", ErrorMessageResourceType = typeof(PriceDataContractRes), ErrorMessageResourceName = "PreviousPriceValueNotValid")]
        [Display(ResourceType = typeof(PriceDataContractRes), Name = "PreviousPriceValue")]
        [Range(0.0, double.MaxValue, ErrorMessageResourceType = typeof(PriceDataContractRes), ErrorMessageResourceName = "MinPriceOutOfRange")]
        [DisplayFormat(DataFormatString = "{0:F4}", ApplyFormatInEditMode = true)]
        public decimal? PreviousPriceValue { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(PriceDataContractRes), Name = "PriceType")]
        [RecordMeaningful]
        [StandardImportField(AttributeNameForValue = new string[] { "Standard" })]
        [EnumValueExists]
        public PriceType PriceType { get; set; }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>
        /// A Deep copy of the PriceDataContract.
        /// </returns>
        public object Clone()
        {
            // The fields declared here are copied in the initializer, and base fields are copied
            // afterwards by Clone(copiedDataContract). All of them are values or nullable values,
            // so the copy shares no state with the source.
            PriceDataContract copiedDataContract = new PriceDataContract
            {
                PriceType = this.PriceType,
                PackUniqueId = this.PackUniqueId,
                PriceValue = this.PriceValue,
                PackLevel = this.PackLevel,
                StartDate = this.StartDate,
                PreviousPriceValue = this.PreviousPriceValue
            };

            // This runs after the initializer, so it must copy only base-class fields; if it wrote
            // PriceType, PackLevel or the price fields it would overwrite the values set above.
            Clone(copiedDataContract);

            return copiedDataContract;
        }

        /// <summary>
        /// Gets or sets the pack level.
        /// </summary>
        /// <value>
        /// The pack level.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(PriceDataContractRes), Name = "PackLevel")]
        [StandardImportField(AttributeNameForValue = new string[] { "Standard" })]
        [EnumValueExists]
        public PackSizeLevel? PackLevel { get; set; }
    }
}
