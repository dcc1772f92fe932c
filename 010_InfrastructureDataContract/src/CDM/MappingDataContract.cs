/*
 * Holds one mapping record: a source named by mapping type, source type and source version,
 * identified by any of a unique id, numeric id or code, with a description, counts of affected
 * records overall and over recent periods, a last-used date, a subtype, a legal status and a cost
 * price. Its MappingTargets list holds MappingTargetDataContract entries, each of which carries a
 * MappingUniqueId.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class MappingDataContract : CdmDataContractBase
    {
        /// <summary>
        /// IsRequired = true makes DataContractSerializer reject a payload that omits this member;
        /// without it an omitted enum member would deserialize to its default value. SourceType and
        /// SourceVersion below follow the same rule.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(MappingDataContractRes), ErrorMessageResourceName = "MappingTypeRequired")]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "MappingType")]
        public MappingType MappingType { get; set; }

        [DataMember(IsRequired = true)]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(MappingDataContractRes), ErrorMessageResourceName = "SourceTypeRequired")]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "SourceType")]
        public MappingSourceType SourceType { get; set; }

        [DataMember(IsRequired = true)]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(MappingDataContractRes), ErrorMessageResourceName = "SourceVersionRequired")]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "SourceVersion")]
        public MappingSourceVersion SourceVersion { get; set; }

        /// <summary>
        /// The three source identifiers that follow are optional; unlike GetMappingDataContract,
        /// this class puts no group rule on them, so any combination, including none, passes the
        /// attributes shown.
        /// </summary>
        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "SourceUniqueId")]
        public Guid? SourceUniqueId { get; set; }

        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "SourceId")]
        public long? SourceId { get; set; }

        /// <summary>
        /// A null SourceCode passes StringLength; a 129-character code fails with
        /// SourceCodeMaximumLength.
        /// </summary>
        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "SourceCode")]
        [StringLength(128, ErrorMessageResourceType = typeof(MappingDataContractRes), ErrorMessageResourceName = "SourceCodeMaximumLength")]
        public string SourceCode { get; set; }

        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Range compares against doubles from 0 to long.MaxValue, so for a long it rejects only
        /// negatives: -1 fails with AffectedRecordsOutOfRange, 0 passes, and null skips the check.
        /// The three period counts below follow the same rule with their own messages.
        /// </summary>
        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "NumberOfAffectedRecords")]
        [Range(0d, (double)long.MaxValue, ErrorMessageResourceType = typeof(MappingDataContractRes), ErrorMessageResourceName = "AffectedRecordsOutOfRange")]
        public long? NumberOfAffectedRecords { get; set; }

        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "NumberOfAffectedRecordsLastYear")]
        [Range(0d, (double)long.MaxValue, ErrorMessageResourceType = typeof(MappingDataContractRes), ErrorMessageResourceName = "NumberOfAffectedRecordsLastYearOutOfRange")]
        public long? NumberOfAffectedRecordsLastYear { get; set; }

        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "NumberOfAffectedRecordsLast2Year")]
        [Range(0d, (double)long.MaxValue, ErrorMessageResourceType = typeof(MappingDataContractRes), ErrorMessageResourceName = "NumberOfAffectedRecordsLast2YearOutOfRange")]
        public long? NumberOfAffectedRecordsLast2Year { get; set; }

        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "NumberOfAffectedRecordsLast6Month")]
        [Range(0d, (double)long.MaxValue, ErrorMessageResourceType = typeof(MappingDataContractRes), ErrorMessageResourceName = "NumberOfAffectedRecordsLast6MonthOutOfRange")]
        public long? NumberOfAffectedRecordsLast6Month { get; set; }

        /// <summary>
        /// MappingTargets has neither StandardImportField nor Required, and the class leaves it
        /// null unless a caller assigns a list.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "MappingTargets")]
        public List<MappingTargetDataContract> MappingTargets { get; set; }

        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "LastUsedDate")]
        public DateTime? LastUsedDate { get; set; }

        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "MappingSubType")]
        public long? MappingSubType { get; set; }

        /// <summary>
        /// StandardLegalStatus takes its display name from ProductDataContractRes rather than
        /// MappingDataContractRes, and its StandardImportField sets the alias LegalStatus with
        /// AttributeNameForValue Standard; being nullable, it may be absent, in which case there is
        /// no value for EnumValueExists to test.
        /// </summary>
        [DataMember]
        [StandardImportField(AttributeNameForValue = new[] {"Standard"}, Aliases = new []{"LegalStatus"})]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "StandardLegalStatus")]
        [EnumValueExists]
        public StandardLegalStatus? StandardLegalStatus { get; set; }

        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingDataContractRes), Name = "CostPrice")]
        public decimal? CostPrice { get; set; }
    }
}
