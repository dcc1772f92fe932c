using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;

namespace Infrastructure.Workflow.Client
{
    /// <summary>
    /// Consultation context of a group consultation; the factory gives it to the ConsultGroup
    /// workflows.
    /// </summary>
    public sealed class GroupConsultationWorkflowDataContext : ConsultationWorkflowDataContext
    {
        private GroupConsultationWorkflowDataContext(IWorkflowProxyBase workflowDataContextFactory, WorkflowItem workflowItem) : base(workflowDataContextFactory, workflowItem)
        {
        }

        private GroupConsultationWorkflowDataContext(IWorkflowProxyBase workflowDataContextFactory, WorkflowType workflowType, WorkflowInstanceDataContract workflowInstance) : base(workflowDataContextFactory, workflowType, workflowInstance)
        {
        }

        internal static void RegisterWorkflowDataContext()
        {
            WorkflowDataContextFactory.Register<GroupConsultationWorkflowDataContext>(CreateWorkflowDataContextFromItem, CreateWorkflowDataContextFromType);
        }

        private static IWorkflowDataContext CreateWorkflowDataContextFromType(IWorkflowProxyBase workflowDataContextFactory, WorkflowType workflowType, WorkflowInstanceDataContract workflowInstance)
        {
            return new GroupConsultationWorkflowDataContext(workflowDataContextFactory, workflowType, workflowInstance);
        }

        private static IWorkflowDataContext CreateWorkflowDataContextFromItem(IWorkflowProxyBase workflowDataContextFactory, WorkflowItem workflowItem)
        {
            return new GroupConsultationWorkflowDataContext(workflowDataContextFactory, workflowItem);
        }
    }
}
