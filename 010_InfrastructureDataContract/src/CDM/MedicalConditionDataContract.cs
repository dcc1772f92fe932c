/*
 * Describes a medical condition record whose only field of its own is a required localized name of
 * up to 100 characters. The name is flagged as a standard import field and tagged with UssIncluded
 * names at type and property level.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Resources.CDM;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    [UssIncluded(Name = "MedicalCondition")]
    [XmlType(Namespace = "CDM")]
    public class MedicalConditionDataContract : CdmDataContractBase
    {
        [DataMember]
        [StandardImportField]
        [LocalizedStringRequired]
        [LocalizedStringLength(100)]
        [Display(ResourceType = typeof(MedicalConditionDataContractRes), Name = "Name")]
        [DisplayFormat(DataFormatString = "{0:x}")]
        [UssIncluded(Name = "Name")]
        public StringDataContract Name { get; set; }
    }
}
