/*
 * Request base that adds a workflow instance identifier, so derived contracts name the workflow
 * they concern.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowDataContractBase : BaseRequest
    {
        [DataMember]
        public Guid WorkflowInstanceId { get; set; }
    }
}
