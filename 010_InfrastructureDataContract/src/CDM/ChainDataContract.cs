/*
 * Data contract for a chain whose only field of its own is a required name of at most 60
 * characters, with messages taken from ChainDataContractRes.
 */
using Infrastructure.DataContract.Attributes;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ChainDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(ChainDataContractRes), ErrorMessageResourceName = "Chain_Name_is_required")]
        [StringLength(60, ErrorMessageResourceType = typeof(ChainDataContractRes), ErrorMessageResourceName = "Name_MaximumLength")]
        [Display(ResourceType = typeof(ChainDataContractRes), Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Copies only Id, UniqueId and Name; the audit, deletion and hierarchy fields inherited
        /// from CdmDataContractBase stay at their defaults because the base Clone helper is not
        /// called.
        /// </summary>
        public object Clone()
        {
            ChainDataContract copy = new ChainDataContract()
            {
                Id = Id,
                UniqueId = UniqueId,
                Name = Name
            };

            return copy;
        }
    }
}
