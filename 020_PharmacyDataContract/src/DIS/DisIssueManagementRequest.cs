/*
 * Workflow request whose payload type is DisIssueManagementListDataContract. It adds the
 * prescription being handled and a CompleteOneDurCheck flag, both sent as data members.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisIssueManagementRequest : WorkflowBaseRequest<DisIssueManagementListDataContract>
    {
        [DataMember]
        public PrescriptionServiceDataContract Prescription { get; set; }
        [DataMember]
        public bool CompleteOneDurCheck { get; set; }
     }
}
