/*
 * Defines a serialized manufacturer record with a localized name and a short code. Both are
 * validated through attributes and marked as standard import fields, and Clone copies the record.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ManufacturerDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember(IsRequired = true)]
        [StandardImportField]
        [LocalizedStringRequired]
        [LocalizedStringLength(50)]
        [Display(ResourceType = typeof(ManufacturerDataContractRes), Name = "Name")]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Code must be a non-empty string of at most four characters. An empty string fails the
        /// Required check because AllowEmptyStrings is false.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(ManufacturerDataContractRes), ErrorMessageResourceName = "CodeRequired", AllowEmptyStrings = false)]
        [StringLength(4, ErrorMessageResourceType = typeof(ManufacturerDataContractRes), ErrorMessageResourceName = "CodeMaximumLength")]
        [Display(ResourceType = typeof(ManufacturerDataContractRes), Name = "Code")]
        public string Code { get; set; }

        public object Clone()
        {
            var clone = new ManufacturerDataContract();
            // Hands the new instance to the inherited Clone overload first, then sets the two
            // fields declared here.
            Clone(clone);

            // Name goes through its own Clone instead of being assigned directly. A null Name
            // stays null rather than throwing.
            clone.Name = Name == null ? null : Name.Clone() as StringDataContract;
            clone.Code = Code;

            return clone;
        }
    }
}
