/*
 * Carries a list of CodesetLookupDataContract values with a third-party Guid and an optional
 * province. Values has no initializer, so it stays null unless something assigns it.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadCodesetFromThirdPartyDataContract
    {
        [DataMember]
        public List<CodesetLookupDataContract> Values { get; set; }
        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }
        [DataMember]
        public EnumCanadaProvince? Province { get; set; }
    }
}
