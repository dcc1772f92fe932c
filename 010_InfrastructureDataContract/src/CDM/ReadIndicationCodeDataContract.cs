/*
 * Carries an indication-code Guid, a province and a third-party Guid. Province is not nullable, so
 * it falls back to the enum's zero value when never set.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadIndicationCodeDataContract
    {
        [DataMember]
        public Guid IndicationCodeUniqueId { get; set; }
        [DataMember]
        public EnumCanadaProvince Province { get; set; }
        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }
    }
}
