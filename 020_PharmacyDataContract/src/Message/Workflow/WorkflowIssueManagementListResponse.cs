/*
 * Internal response type over a DIS issue management list contract, so it is visible only inside
 * this assembly.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Message;

namespace Pharmacy.DataContract.Message.Workflow
{
    [DataContract]
    internal class WorkflowIssueManagementListResponse : Response<DisIssueManagementListDataContract>
    {
    }
}
