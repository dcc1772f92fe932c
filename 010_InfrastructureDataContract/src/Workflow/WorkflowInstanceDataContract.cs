/*
 * Workflow identifier contract that also carries an optional user unique id to release; the
 * KnownType attribute lets WorkflowMessage instances be deserialized where this contract is
 * declared.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Workflow.Notification;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Infrastructure.DataContract.Workflow
{
	[DataContract]
	[KnownType(typeof(WorkflowMessage))]
	public class WorkflowInstanceDataContract : WorkflowIdentifier
	{
		public WorkflowInstanceDataContract()
			: base()
		{ }

		public WorkflowInstanceDataContract(WorkflowIdentifier workflowIdentifier)
			: base(workflowIdentifier)
		{ }

		/// <summary>
		/// The cast routes to the identifier copy constructor; UserUniqueIdToRelease is copied
		/// in the body.
		/// </summary>
		public WorkflowInstanceDataContract(WorkflowInstanceDataContract workflowInstanceDataContract)
			: this((WorkflowIdentifier)workflowInstanceDataContract)
		{
			// The null-conditional access means a null argument leaves this property null here
			// instead of throwing.
			UserUniqueIdToRelease = workflowInstanceDataContract?.UserUniqueIdToRelease;
		}

		[DataMember]
		public Guid? UserUniqueIdToRelease { get; set; }
	}
}
