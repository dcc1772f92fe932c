using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Used to exchange information about the product conversion keys
    /// </summary>
    public class ProductConversionKeyDataContract : CdmDataContractBase    
    {
        /// <summary>
        /// Product Unique Id
        /// </summary>
        [DataMember]
        [RecordMeaningful]
        [Display(ResourceType = typeof(ProductConversionKeyDataContractRes), Name = "ProductUniqueId")]
        public Guid ProductUniqueId { get; set; }

        /// <summary>
        /// Identifier
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField()]
        [Display(ResourceType = typeof(ProductConversionKeyDataContractRes), Name = "Identifier")]
        public string Identifier { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField()]
        [Display(ResourceType = typeof(ProductConversionKeyDataContractRes), Name = "Name")]
        public string Name { get; set; }
        
        /// <summary>
        /// Strength
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField()]
        [Display(ResourceType = typeof(ProductConversionKeyDataContractRes), Name = "Strength")]
        public string Strength { get; set; }

        /// <summary>
        /// Form
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField()]
        [Display(ResourceType = typeof(ProductConversionKeyDataContractRes), Name = "Form")]
        public string Form { get; set; }

        /// <summary>
        /// Manufacturer
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField()]
        [Display(ResourceType = typeof(ProductConversionKeyDataContractRes), Name = "Manufacturer")]
        public string Manufacturer { get; set; }

        /// <summary>
        /// Pack conversion keys
        /// </summary>
        [DataMember]
        [StandardImportField()]
        [Display(ResourceType = typeof(ProductConversionKeyDataContractRes), Name = "PackConversionKeys")]
        public PackConversionKeyDataContract[] PackConversionKeys { get; set; }
        
    }
}
