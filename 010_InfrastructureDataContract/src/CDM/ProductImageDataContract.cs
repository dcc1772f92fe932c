using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Defines the data contract for the ProductImage entity
    /// </summary>
    [DataContract]
    public class ProductImageDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the Product
        /// </summary>
        [DataMember]
        [RecordMeaningful]
        [Required(ErrorMessageResourceType = typeof(ProductImageDataContractRes), ErrorMessageResourceName = "ProductRequired")]
        [Display(ResourceType = typeof(ProductImageDataContractRes), Name = "Product")]
        public DataContractBase Product { get; set; }

        /// <summary>
        /// Gets or sets whether the image is default
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductImageDataContractRes), Name = "Default")]
        public bool Default {get; set;}

        /// <summary>
        /// Gets or sets the Image Data Contract
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductImageDataContractRes), Name = "Image")]
        [Required(ErrorMessageResourceType = typeof(ProductImageDataContractRes), ErrorMessageResourceName = "ImageRequired")]
        public ImageDataContract Image { get; set; }
    }
}
