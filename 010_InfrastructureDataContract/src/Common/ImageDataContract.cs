/*
 * Serializable image record built on CdmDataContractBase. It holds thumbnail bytes, full image
 * bytes, a file name and a hash, and takes its display names and length message from
 * ImageDataContractRes.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.Common
{
    [DataContract]
    public class ImageDataContract : CdmDataContractBase
    {
        [DataMember]
        [Display(ResourceType = typeof(ImageDataContractRes), Name = "Thumbnail")]
        public byte[] Thumbnail { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ImageDataContractRes), Name = "Image")]
        public byte[] Image { get; set; }

        /// <summary>
        /// DataAnnotations validation rejects names longer than 255 characters, but a null name
        /// passes StringLength.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ImageDataContractRes), Name = "FileName")]
        [StringLength(255, ErrorMessageResourceType = typeof(ImageDataContractRes), ErrorMessageResourceName = "FileName_MaximumLength")]
        public string FileName { get; set; }

        [DataMember]
        public byte[] UniqueIdHash { get; set; }
    }
}
