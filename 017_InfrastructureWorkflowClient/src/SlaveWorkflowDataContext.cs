/*
 * Registers SlaveWorkflowDataContext with WorkflowDataContextFactory through two creation
 * callbacks: one builds it from a WorkflowItem, the other from a WorkflowType plus a
 * WorkflowInstanceDataContract. Both constructors are private, so other code obtains instances
 * through these registered callbacks, and all behaviour comes from the base class.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;

namespace Infrastructure.Workflow.Client
{
	/// <summary>
	/// This class represents a Slave workflow data context.  These are slave data contexts because the workflow does
	/// not "own" the underlying data.
	/// </summary>
	public sealed class SlaveWorkflowDataContext :
		WorkflowDataContextOwnershipBase,
		ISlaveWorkflowDataContext
	{
		/// <summary>
		/// Hands both callbacks to the factory under this type, item-based first, then type-based.
		/// </summary>
		internal static void RegisterWorkflowDataContext()
		{
			WorkflowDataContextFactory.Register<SlaveWorkflowDataContext>(
				CreateWorkflowDataContextFromItem,
				CreateWorkflowDataContextFromType);
		}

		/// <summary>
		/// Forwards unchanged to the base, adding no state of its own.
		/// </summary>
		private SlaveWorkflowDataContext(IWorkflowProxyBase workflowDataContextFactory, WorkflowItem workflowItem) :
			base(workflowDataContextFactory, workflowItem)
		{
			//do nothing
		}

		private SlaveWorkflowDataContext(
			IWorkflowProxyBase workflowDataContextFactory,
			WorkflowType workflowType,
			WorkflowInstanceDataContract workflowInstance)
			: base(workflowDataContextFactory, workflowType, workflowInstance)
		{
			//do nothing
		}

		/// <summary>
		/// Passed to Register as the type-based callback.
		/// </summary>
		private static IWorkflowDataContext CreateWorkflowDataContextFromType(
			IWorkflowProxyBase workflowDataContextFactory,
			WorkflowType workflowType,
			WorkflowInstanceDataContract workflowInstance)
		{
			return new SlaveWorkflowDataContext(workflowDataContextFactory, workflowType, workflowInstance);
		}

		/// <summary>
		/// Passed to Register as the item-based callback.
		/// </summary>
		private static IWorkflowDataContext CreateWorkflowDataContextFromItem(
			IWorkflowProxyBase workflowDataContextFactory,
			WorkflowItem workflowItem)
		{
			return new SlaveWorkflowDataContext(workflowDataContextFactory, workflowItem);
		}
	}
}
