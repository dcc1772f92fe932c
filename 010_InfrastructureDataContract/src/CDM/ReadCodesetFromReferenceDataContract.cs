/*
 * Serializable lookup arguments: a reference Guid, a third-party Guid, an optional province, an
 * AllProvinces flag and a code-system string. Province is nullable, while AllProvinces is a plain
 * bool that defaults to false.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadCodesetFromReferenceDataContract
    {
        [DataMember]
        public Guid ReferenceUniqueId { get; set; }
        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }
        [DataMember]
        public EnumCanadaProvince? Province { get; set; }
        [DataMember]
        public bool AllProvinces { get; set; }
        [DataMember]
        public string CodeSystem { get; set; }
    }
}
