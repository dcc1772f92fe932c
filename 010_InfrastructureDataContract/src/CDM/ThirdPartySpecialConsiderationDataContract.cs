/*
 * Links a special consideration to a third party and, optionally, to a category of that third
 * party.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Validator;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ThirdPartySpecialConsiderationDataContract : CdmDataContractBase
    {
        [DataMember]
        public SpecialConsiderationDataContract SpecialConsideration { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        /// <summary>
        /// Null when no category applies; the import attribute names CategoryThirdParty as an alias
        /// and UniqueId as the attribute holding the value.
        /// </summary>
        [DataMember]
        [StandardImportField(Aliases = new []{"CategoryThirdParty"}, AttributeNameForValue = new []{"UniqueId"})]
        public Guid? CategoryThirdPartyUniqueId { get; set; }
    }
}
