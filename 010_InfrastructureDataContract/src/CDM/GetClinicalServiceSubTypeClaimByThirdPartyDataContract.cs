/*
 * Identifies one subtype claim lookup by clinical service subtype, third party and province; both
 * identifiers are non-nullable Guids, so unset ones are Guid.Empty.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class GetClinicalServiceSubTypeClaimByThirdPartyDataContract
    {
        [DataMember]
        public Guid ClinicalServiceSubTypeUniqueId { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public EnumCanadaProvince Province { get; set; }
    }
}
