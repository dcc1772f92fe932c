/*
 * Groups the current owner and the list of observers of one workflow instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Infrastructure.DataContract.Workflow
{
	[DataContract]
	public class WorkflowOwnerObservers
	{
		[DataMember]
		public WorkflowOwner Owner { get; set; }

		[DataMember]
		public List<WorkflowOwner> Observers { get; set; }

        [DataMember]
        public Guid WorkflowInstanceId { get; set; }
    }
}
