/*
 * Adds a typed Data payload to the instance contract; the copy constructor copies only the base
 * instance fields, and Data stays at its default.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
	[DataContract]
	public class WorkflowInstanceDataContract<T> : WorkflowInstanceDataContract
	{
		#region Constructors

		public WorkflowInstanceDataContract()
			: base()
		{ }

		public WorkflowInstanceDataContract(WorkflowInstanceDataContract workflowInstanceDataContract)
			: base(workflowInstanceDataContract)
		{ }

		#endregion Constructors

		[DataMember]
		public T Data { get; set; }
	}
}
