/*
 * Links a product, by its unique id, to a classification, with localized display names taken from
 * the resource class.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ProductClassificationDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Only this field carries RecordMeaningful; Classification has display metadata alone and
        /// no validation attributes.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductClassificationDataContractRes), Name = "ProductUniqueId")]
        [RecordMeaningful]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductClassificationDataContractRes), Name = "Classification")]
        public ClassificationDataContract Classification { get; set; }
    }
}
