/*
 * Describes a card with a name held as a StringDataContract, a required canvas string, two
 * background images as byte arrays and a third party. It also holds an optional province,
 * beneficiaries, an availability date, a plan type and value, and a price code. Clone(copy) fills
 * an existing instance and finishes with the base class's members. Clone() creates a new instance
 * and delegates to it for ICloneable. IsCustomizedPaperClaim combines the inherited hierarchy data
 * with the third party's unique id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using CardDataContractRes = Infrastructure.DataContract.Resources.CDM.CardDataContractRes;
using StringDataContract = Infrastructure.DataContract.Common.StringDataContract;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CardDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [StandardImportField]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Required; the CanvasRequired error text comes from CardDataContractRes.
        /// </summary>
        [Display(ResourceType = typeof(CardDataContractRes), Name = "Canvas")]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(CardDataContractRes), ErrorMessageResourceName = "CanvasRequired")]
        [DataMember]
        public string Canvas { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(CardDataContractRes), Name = "Background_FR")]
        public byte[] Background_FR { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(CardDataContractRes), Name = "Background_EN")]
        public byte[] Background_EN { get; set; }

        [DataMember]
        public ThirdPartyDataContract ThirdParty { get; set; }

        [DataMember]
        [StandardImportField(AttributeNameForValue = new[] { StandardImportField.StandardAttribute })]
        [EnumValueExists]
        [Display(ResourceType = typeof(CardDataContractRes), Name = "Provincial")]
        public EnumCanadaProvince? Provincial { get; set; }

        [DataMember]
        public CardBeneficiaryDataContract[] Beneficiaries { get; set; }

        [DataMember]
        [StandardImportField]
        public DateTime? AvailabilityDate { get; set; }

        [DataMember]
        [StandardImportField]
        [EnumValueExists]
        public CardPlanType PlanType { get; set; }

        /// <summary>
        /// Nullable decimal kept beside PlanType; no rule in this class ties a value to a
        /// particular plan type.
        /// </summary>
        [DataMember]
        [StandardImportField]
        public decimal? PlanTypeValue { get; set; }

        [DataMember]
        [StandardImportField]
        public bool ClaimNextInsurer { get; set; }

        [DataMember]
        [StandardImportField]
        public string PriceCode { get; set; }

        /// <summary>
        /// True only when HierarchyInformation is present, neither its TenantId nor its
        /// ParentTenantId equals 1, and ThirdParty's UniqueId equals
        /// ConstantUniqueIds.PaperClaimThirdPartyUniqueId. For example, TenantId 7 with
        /// ParentTenantId 1 gives false even with that third party. A null HierarchyInformation or
        /// ThirdParty also gives false, through the short-circuit checks.
        /// </summary>
        public bool IsCustomizedPaperClaim => HierarchyInformation != null && HierarchyInformation.TenantId != 1 && HierarchyInformation.ParentTenantId != 1 && ThirdParty != null && ThirdParty.UniqueId == Common.ConstantUniqueIds.PaperClaimThirdPartyUniqueId;

        /// <summary>
        /// Copies into an existing instance. The background byte arrays and the third party are
        /// duplicated. The beneficiary array is copied shallowly, so both cards share the same
        /// beneficiary objects. A null Name is copied as null.
        /// </summary>
        public void Clone(CardDataContract copy)
        {
            copy.Name = Name != null ? Name.Clone() as StringDataContract : null;
            copy.Canvas = Canvas;
            copy.Background_FR = Background_FR != null ? (byte[])Background_FR.Clone() : null;
            copy.Background_EN = Background_EN != null ? (byte[])Background_EN.Clone() : null;
            copy.ThirdParty = ThirdParty != null ? ThirdParty.Clone() as ThirdPartyDataContract : null;
            copy.Provincial = Provincial;
            copy.Beneficiaries = Beneficiaries != null ? Beneficiaries.Clone() as CardBeneficiaryDataContract[] : null;
            copy.AvailabilityDate = AvailabilityDate;
            copy.PlanType = PlanType;
            copy.PlanTypeValue = PlanTypeValue;
            copy.ClaimNextInsurer = ClaimNextInsurer;
            copy.PriceCode = PriceCode;
            // The base class's members are copied last, after all of this class's own members.
            base.Clone(copy);
        }

        /// <summary>
        /// ICloneable entry point: builds an empty card and fills it through Clone(copy); callers
        /// cast the object result.
        /// </summary>
        public object Clone()
        {
            var copy = new CardDataContract();
            Clone(copy);
            return copy;
        }
    }
}
