/*
 * Describes a conversion key for one pack, made of the pack's Guid, a quantity, an active flag and
 * a description.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    public class PackConversionKeyDataContract : CdmDataContractBase
    {
        /// <summary>
        /// PackUniqueId is the RecordMeaningful key and the only member that has neither
        /// StandardImportField nor IsRequired.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PackConversionKeyDataContractRes), Name = "PackUniqueId")]
        [RecordMeaningful]
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// IsRequired makes deserialization fail when the member is missing from the incoming data.
        /// It does not check the value itself, so a quantity of 0 is still accepted.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        [Display(ResourceType = typeof(PackConversionKeyDataContractRes), Name = "Quantity")]
        public decimal Quantity { get; set; }

        [DataMember(IsRequired = true)]
        [StandardImportField]
        [Display(ResourceType = typeof(PackConversionKeyDataContractRes), Name = "Active")]
        public bool Active { get; set; }

        [DataMember(IsRequired = true)]
        [StandardImportField]
        [Display(ResourceType = typeof(PackConversionKeyDataContractRes), Name = "Description")]
        public string Description { get; set; }
    }
}
