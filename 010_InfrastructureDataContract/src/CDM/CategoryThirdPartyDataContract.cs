/*
 * Links a category, and optionally a subcategory, to a third party, with an optional province
 * exception, a special consideration and a parent record of the same type.
 */
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CategoryThirdPartyDataContract : CdmDataContractBase
    {
        [DataMember]
        public CategoryDataContract Category { get; set; }

        [DataMember]
        public ThirdPartyDataContract ThirdParty { get; set; }

        /// <summary>
        /// Self-typed, so records can nest to any depth; a null Parent ends the chain.
        /// </summary>
        [DataMember]
        public CategoryThirdPartyDataContract Parent { get; set; }

        /// <summary>
        /// Nullable, so null means no province exception is set.
        /// </summary>
        [DataMember]
        public EnumCanadaProvince? ExceptionProvince { get; set; }

        [DataMember]
        public SpecialConsiderationDataContract SpecialConsideration { get; set; }

        [DataMember]
        public CategoryDataContract SubCategory { get; set; }

    }

}
