/*
 * Holds the argument objects passed with workflow notifications. Each class copies its constructor
 * arguments into properties that only the constructor sets, so handlers can read them but not
 * reassign them. Two of the classes carry an IsCurrentContext flag that is true when the caller
 * omits it. No constructor checks its arguments for null.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Workflow;
using System;

namespace Infrastructure.Workflow.Client
{
    /// <summary>
    /// Pairs a view state with a workflow data context.
    /// </summary>
    public class WorkflowDataContextEventArgs
    {
        /// <summary>
        /// Omitting isCurrentContext yields true.
        /// </summary>
        public WorkflowDataContextEventArgs(ViewState state, IWorkflowDataContext workflowDataContext, Boolean isCurrentContext = true)
        {
            this.State = state;
            this.DataContext = workflowDataContext;
            this.IsCurrentContext = isCurrentContext;
        }
        public Boolean IsCurrentContext { get; private set; }
        public ViewState State { get; private set; }
        public IWorkflowDataContext DataContext { get; private set; }
    }

    /// <summary>
    /// Carries only the workflow type and view state, with no data context.
    /// </summary>
    public class BeforeWorkflowCreationEventArgs
    {
        public BeforeWorkflowCreationEventArgs(WorkflowType workflowType, ViewState state)
        {
            this.WorkflowType = workflowType;
            this.State = state;
        }

        public WorkflowType WorkflowType { get; private set; }
        public ViewState State { get; private set; }
    }

    public class CompleteWorkflowEventArgs
    {
        /// <summary>
        /// Same default as WorkflowDataContextEventArgs: isCurrentContext is true unless passed
        /// explicitly.
        /// </summary>
        public CompleteWorkflowEventArgs(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext,Boolean isCurrentContext=true)
        {
            this.RequestDataContract = requestDataContract;
            this.WorkflowDataContext = workflowDataContext;
            this.IsCurrentContext = isCurrentContext;
        }
        public Boolean IsCurrentContext { get; private set; }
        public WorkflowRequestDataContract RequestDataContract { get; private set; }
        /// <summary>
        /// This class exposes the context as WorkflowDataContext, while
        /// WorkflowDataContextEventArgs names the same kind of value DataContext.
        /// </summary>
        public IWorkflowDataContext WorkflowDataContext { get; private set; }
    }

    /// <summary>
    /// Pairs a WorkflowEvent value with a data context, and both must be given because neither
    /// parameter has a default.
    /// </summary>
    public class WorkflowEventArgs
    {
        public WorkflowEventArgs(WorkflowEvent workflowEvent, IWorkflowDataContext workflowDataContext)
        {
            this.WorkflowEvent = workflowEvent;
            this.WorkflowDataContext = workflowDataContext;
        }

        public WorkflowEvent WorkflowEvent { get; private set; }
        public IWorkflowDataContext WorkflowDataContext { get; private set; }
    }
}
