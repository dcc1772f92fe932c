/*
 * Sets a new flag value on one workflow instance.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Infrastructure.DataContract.Workflow
{
    [DataContract]
    public class WorkflowUpdateFlag
    {
        [DataMember]
        public WorkflowFlag Flag { get; set; }
        [DataMember]
        public Guid WorkflowInstanceId { get; set; }
	}
}
