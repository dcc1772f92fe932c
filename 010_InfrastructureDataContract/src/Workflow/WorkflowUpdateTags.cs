/*
 * Replaces the tags array of one workflow instance.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Infrastructure.DataContract.Workflow
{
    [DataContract]
    public class WorkflowUpdateTags
    {
        [DataMember]
        public string[] Tags { get; set; }

        [DataMember]
        public Guid WorkflowInstanceId { get; set; }
	}
}
