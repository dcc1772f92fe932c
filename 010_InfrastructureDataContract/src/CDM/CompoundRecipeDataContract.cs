/*
 * Describes a compound recipe as a serializable record made of localized text fields, several
 * lookup contracts, numeric values with validation, and an array of ingredients. All validation is
 * declared through attributes. LocalizedStringRequired and LocalizedStringLength limit the
 * localized texts, and StringLength, RegularExpression and Range limit the plain values, with
 * their messages taken from CompoundRecipeDataContractRes. StandardImportField marks the
 * properties an import can fill directly, and none of the lookup contracts or Ingredients carry
 * that mark.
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
    public class CompoundRecipeDataContract : CdmDataContractBase
    {
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "Active")]
        public bool Active { get; set; }

        /// <summary>
        /// Name is the only localized text marked as required. Name, GenericName, Strength and Sig
        /// all reuse the TraductionLabel display key rather than a key of their own.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "TraductionLabel")]
        [LocalizedStringRequired]
        [LocalizedStringLength(250)]
        public StringDataContract Name { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "TraductionLabel")]
        [LocalizedStringLength(250)]
        public StringDataContract GenericName { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "TraductionLabel")]
        [LocalizedStringLength(250)]
        public StringDataContract Strength { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "Form")]
        public ListItemDataContract Form { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "CompoundingType")]
        public CompoundingTypeDataContract CompoundingType { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "CompoundingDetail")]
        public CompoundingDetailDataContract CompoundingDetail { get; set; }

        /// <summary>
        /// PreparationTime has no range check, so any short value or null is accepted.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "PreparationTime")]
        public short? PreparationTime { get; set; }

        /// <summary>
        /// StringLength lets null through, so ReferenceNumber is optional, and only a value longer
        /// than 25 characters fails, such as a 26-character number.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "ReferenceNumber")]
        [StringLength(25, ErrorMessageResourceType = typeof(CompoundRecipeDataContractRes), ErrorMessageResourceName = "ReferenceNumberMaximumLength")]
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// Both checks must pass. The pattern admits up to 12 integer digits and up to 4 decimals
        /// after a dot or comma, and Range bounds the value between 0.0001 and 999999. So 1234567
        /// matches the pattern but fails Range, while 0.00005 fails the pattern because it has five
        /// decimals. A null total passes both checks, which leaves the quantity optional.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "TotalQuantity")]
        [RegularExpression(@"^\d{1,12}(?:[.,]\d{1,4})?$", ErrorMessageResourceType = typeof(CompoundRecipeDataContractRes), ErrorMessageResourceName = "TotalQuantityNotValid")]
        [Range(0.0001, 999999, ErrorMessageResourceType = typeof(CompoundRecipeDataContractRes), ErrorMessageResourceName = "TotalQuantityOutOfRange")]
        public decimal? TotalQuantity { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "PackUnit")]
        public PackUnitDataContract PackUnit { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "PreparationProtocol")]
        public StringDataContract PreparationProtocol { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "RequiredEquipment")]
        public StringDataContract RequiredEquipment { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "FinalAppearance")]
        public StringDataContract FinalAppearance { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "Packaging")]
        public StringDataContract Packaging { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "StabilityConservation")]
        public StringDataContract StabilityConservation { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "Reference")]
        public StringDataContract Reference { get; set; }

        /// <summary>
        /// ExpirationDuration is accepted from 0 to 999 inclusive. Null passes, and a negative
        /// value such as -1 fails with ExpirationDurationOutOfRange.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "ExpirationDuration")]
        [Range(0, 999, ErrorMessageResourceType = typeof(CompoundRecipeDataContractRes), ErrorMessageResourceName = "ExpirationDurationOutOfRange")]
        public short? ExpirationDuration { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "CompoundingCategory")]
        public ListItemDataContract CompoundingCategory { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "PricingPolicy")]
        public PricingPolicyDataContract PricingPolicy { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "TraductionLabel")]
        public StringDataContract Sig { get; set; }

        /// <summary>
        /// IsPreparedWithCapsuleFiller is non-nullable, so a recipe that never sets it carries
        /// false.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeDataContractRes), Name = "IsPreparedWithCapsuleFiller")]
        public bool IsPreparedWithCapsuleFiller { get; set; }

        /// <summary>
        /// Ingredients carries only DataMember, so the array is neither validated here nor marked
        /// for import, and each element carries its own validation.
        /// </summary>
        [DataMember]
        public CompoundRecipeIngredientDataContract[] Ingredients { get; set; }
    }
}
