/*
 * Data contracts for compounding special considerations and compounding type details.
 * CompoundSpecialConsiderationDataContract pairs a third-party group with a special consideration
 * and two flags. CompoundingTypeDetailDataContract inherits all of that and adds a compounding
 * type, a compounding detail and a province. CompoundingTypeDetailParameterDataContract holds the
 * same kinds of keys as nullable values, each of which can be left unset.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CompoundSpecialConsiderationDataContract : CdmDataContractBase
    {
        /// <summary>
        /// The property type is ThirdPartyGroup, while its display label resource is
        /// CompoundingSpecialConsiderationType.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(CompoundingTypeDetailDataContractRes), Name = "CompoundingSpecialConsiderationType")]
        [EnumValueExists]
        public ThirdPartyGroup ThirdPartyGroup { get; set; }
        [DataMember]
        [Display(ResourceType = typeof(CompoundingTypeDetailDataContractRes), Name = "SpecialConsideration")]
        public SpecialConsiderationDataContract SpecialConsideration { get; set; }
        [DataMember]
        [Display(ResourceType = typeof(CompoundingTypeDetailDataContractRes), Name = "ProcuredFromCompoundingRepackagingPharmacy")]
        public bool ProcuredFromCompoundingRepackagingPharmacy { get; set; }
        [DataMember]
        [Display(ResourceType = typeof(CompoundingTypeDetailDataContractRes), Name = "CompoundingCategoryRequired")]
        public bool CompoundingCategoryRequired { get; set; }
    }

    [DataContract]
    public class CompoundingTypeDetailDataContract : CompoundSpecialConsiderationDataContract
    {
        [DataMember]
        [Display(ResourceType = typeof(CompoundingTypeDetailDataContractRes), Name = "CompoundingType")]
        public CompoundingTypeDataContract CompoundingType { get; set; }
        [DataMember]
        [Display(ResourceType = typeof(CompoundingTypeDetailDataContractRes), Name = "CompoundingDetail")]
        public CompoundingDetailDataContract CompoundingDetail { get; set; }
        /// <summary>
        /// Province is a non-nullable EnumCanadaProvince here, so an unset value holds the enum's
        /// default, unlike the nullable Province on the parameter contract.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(CompoundingTypeDetailDataContractRes), Name = "Province")]
        [EnumValueExists]
        public EnumCanadaProvince Province { get; set; }
    }
    /// <summary>
    /// Derives from DataContractBase rather than CdmDataContractBase, so it has no audit, deletion
    /// or hierarchy fields.
    /// </summary>
    [DataContract]
    public class CompoundingTypeDetailParameterDataContract: DataContractBase
    {
        [DataMember]
        public Guid? CompoundingTypeUniqueId { get; set; }
        [DataMember]
        public Guid? CompoundingDetailUniqueId { get; set; }
        [DataMember]
        public EnumCanadaProvince? Province { get; set; }
        /// <summary>
        /// Despite the name Type, this holds a ThirdPartyGroup, matching the ThirdPartyGroup
        /// property of the detail contracts rather than a compounding type.
        /// </summary>
        [DataMember]
        public ThirdPartyGroup? Type { get; set; }
    }
}
