/*
 * Parameters for finding communication response codes by an array of codes, an optional
 * communication type and an optional third party, plus a flag named DontUseFilterByThirdParty.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class FindCommunicationResponseCodeParametersDataContract
    {
        [DataMember]
        public string[] ResponseCodes { get; set; }

        [DataMember]
        public CommunicationType? CommunicationType { get; set; }

        [DataMember]
        public Guid? ThirdPartyUniqueId { get; set; }

        [DataMember]
        public bool DontUseFilterByThirdParty { get; set; }
    }
}
