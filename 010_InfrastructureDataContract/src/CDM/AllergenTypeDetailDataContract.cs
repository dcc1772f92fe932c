/*
 * Carries the detail of an allergen type: a localized description limited to 100, the Guid of its
 * allergen type, and two enum classifications. Each member has validation and standard-import
 * attributes, and its display name comes from AllergenTypeDetailDataContractRes.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// DataContract for AllergenTypeDetail
    /// </summary>
    public class AllergenTypeDetailDataContract : CdmDataContractBase
    {
        [DataMember]
        [Display(ResourceType = typeof(AllergenTypeDetailDataContractRes), Name = "Description")]
        [LocalizedStringRequired]
        [LocalizedStringLength(100)]
        [StandardImportField]
        public StringDataContract Description { get; set; }

        /// <summary>
        /// A Guid can't be null, so an unset value arrives as Guid.Empty; the requirement is
        /// therefore expressed with NonEmptyGuid, whose message comes from the
        /// AllergenTypeUniqueIdRequired resource. The import attribute names AllergenType as an
        /// alias and UniqueId as the attribute holding the value.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(AllergenTypeDetailDataContractRes), Name = "AllergenType")]
        [NonEmptyGuid(ErrorMessageResourceType = typeof(AllergenTypeDetailDataContractRes),
             ErrorMessageResourceName = "AllergenTypeUniqueIdRequired")]
        [StandardImportField(Aliases = new []{"AllergenType"}, AttributeNameForValue = new []{"UniqueId"})]
        public Guid AllergenTypeUniqueId { get; set; }

        /// <summary>
        /// ClinicalProblemsType
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(AllergenTypeDetailDataContractRes), Name = "ClinicalProblemsType")]
        [EnumValueExists]
        [StandardImportField]
        public ClinicalProblemsType ClinicalProblemsType { get; set; }

        /// <summary>
        /// Nullable, so no value is allowed; the type is qualified with
        /// Infrastructure.DataContract.Enum, a namespace this file doesn't import.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(AllergenTypeDetailDataContractRes), Name = "AllergyIntoleranceType")]
        [EnumValueExists]
        [StandardImportField]
        public Infrastructure.DataContract.Enum.AllergyIntoleranceType? AllergyIntoleranceType { get; set; }
    }
}
