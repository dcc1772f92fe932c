/*
 * Serializable record of a detected issue, with a string code and a StringDataContract
 * description.
 */
using Infrastructure.DataContract.Common;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class DetectedIssueDataContract : CDM.CdmDataContractBase
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public StringDataContract Description { get; set; }
    }
}
