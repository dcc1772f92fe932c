/*
 * Groups a list of fee codes under a session with a localized name and description, and serializes
 * the whole list inside the same contract.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Pricing.Enum;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class FeeSessionDataContract : CdmDataContractBase
    {
        [DataMember]
        public string GridId { get; set; }

        /// <summary>
        /// Required localized text of at most 50 characters, limited to ASCII letters, the À-ÿ
        /// accented range, digits, space, underscore and hyphen; "Tarif été-2" matches, "A/B" does
        /// not.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(FeeSessionDataContractRes), Name = FeeSessionDataContractRes.Name)]
        [LocalizedStringLength(50)]
        [LocalizedStringRegex(@"^[a-zA-Z0-9À-ÿ _\-]*$")]
        [LocalizedStringRequired]
        public StringDataContract Name { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(FeeSessionDataContractRes), Name = FeeSessionDataContractRes.Description)]
        [DataType(DataType.MultilineText)]
        [LocalizedStringLength(1000)]
        public StringDataContract Description { get; set; }

        /// <summary>
        /// Has no EnumValueExists check, unlike the enum members of FeeCodeDataContract.
        /// </summary>
        [DataMember]
        public PricingLineType LineType { get; set; }

        [DataMember]
        public List<FeeCodeDataContract> FeeCodes { get; set; }

        [DataMember]
        public string Path { get; set; }
    }
}
