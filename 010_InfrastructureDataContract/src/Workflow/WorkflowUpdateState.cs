/*
 * Sets the new state of one workflow instance.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Infrastructure.DataContract.Workflow
{
    public class WorkflowUpdateState
    {
        [DataMember]
        public Guid WorkflowInstanceId { get; set; }

        [DataMember]
        public WorkflowState WorkflowState { get; set; }
    }
}
