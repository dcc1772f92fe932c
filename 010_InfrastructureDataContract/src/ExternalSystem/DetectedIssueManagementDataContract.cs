/*
 * Serializable record of a detected issue's management, holding only the reason, as a list item.
 */
using Infrastructure.DataContract.CDM;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class DetectedIssueManagementDataContract : CDM.CdmDataContractBase
    {
        [DataMember]
        public ListItemDataContract IssueReason { get; set; }
    }
}
