/*
 * Data contract for a compounding type, with a required localized name of up to 100 characters and
 * an optional standard compounding type.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Resources.CDM;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;

namespace Infrastructure.DataContract.CDM
{
    [UssIncluded(Name = "CompoundingType")]
    [DataContract]
    public class CompoundingTypeDataContract : CdmDataContractBase
    {
        [DataMember]
        [Display(ResourceType = typeof(CompoundingTypeDataContractRes), Name = "Name")]
        [LocalizedStringRequired]
        [LocalizedStringLength(100)]
        public StringDataContract Name { get; set; }
        /// <summary>
        /// The property is named Type but is displayed under the StandardCompoundingType label; it
        /// is nullable, so it can be left unset.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(CompoundingTypeDataContractRes), Name = "StandardCompoundingType")]
        [EnumValueExists]
        public Infrastructure.DataContract.Enum.StandardCompoundingType? Type { get; set; }
    }
}
