/*
 * Data contract for a classification entry: a ClassificationType, a localized description, a
 * required value of up to 100 characters and a class id, each with validation and display metadata
 * from ClassificationDataContractRes.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ClassificationDataContract : CdmDataContractBase
    {
        [DataMember]
        [Display(ResourceType = typeof(ClassificationDataContractRes), Name = "ClassificationType")]
        [StandardImportField(AttributeNameForValue = new[] { "Standard" })]
        [EnumValueExists]
        public ClassificationType ClassificationType { get; set; }
        /// <summary>
        /// Description is a StringDataContract, so its 100-character limit goes through
        /// LocalizedStringLength rather than the StringLength used on Value.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ClassificationDataContractRes), Name = "Description")]
        [DisplayFormat(DataFormatString = "{0:x}")]
        [LocalizedStringLength(100)]
        public StringDataContract Description { get; set; }
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ClassificationDataContractRes), Name = "Value")]
        [DisplayFormat(DataFormatString = "{0:x}")]
        [Required(ErrorMessageResourceType = typeof(ClassificationDataContractRes), ErrorMessageResourceName = "Classification_Value_is_required")]
        [StringLength(100, ErrorMessageResourceType = typeof(ClassificationDataContractRes), ErrorMessageResourceName = "Classification_Value_MaximumLength")]
        public string Value { get; set; }

        /// <summary>
        /// ClassId carries no validation, display or import attribute, unlike the other fields
        /// here, so nothing on this contract checks its value.
        /// </summary>
        [DataMember]
        public System.Guid ClassId { get; set; }
    }
}
