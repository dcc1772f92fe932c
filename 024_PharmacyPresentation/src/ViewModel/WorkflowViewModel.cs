/*
 * Base for view models that take part in a workflow. It keeps the current WorkflowContext and
 * derives from it whether a workflow is active and which one. Activation stores the context before
 * calling InitializeFromContext. Completion and cancellation clear the context and then pass the
 * saved one to their abstract hook. A subscription made in the constructor forwards
 * BeforeWorkflowSelectionEvent to OnBeforeWorkflowSelected, but only for this view model's own
 * workflow instance.
 */
using System;
using Infrastructure.Common.Collection;
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.Context;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Workflow.Event;

namespace Pharmacy.Presentation.ViewModel
{
    public abstract class WorkflowViewModel : CompositeViewModel, IWorkflowContextAware
    {
        private WorkflowContext _workflowContext;


        protected abstract void InitializeFromContext(IApplicationContext applicationContext, WorkflowContext workflowContext);
        protected abstract void OnWorkflowCompleted(WorkflowDataContract workflow, WorkflowContext workflowContext);
        protected abstract void OnWorkflowCanceled(WorkflowDataContract workflow, WorkflowContext workflowContext);
        protected abstract void OnBeforeWorkflowSelected(IApplicationContext applicationContext, WorkflowContext workflowContext);

        protected WorkflowContext WorkflowContext
        {
            get
            {
                return _workflowContext;
            }
            set
            {
                // The reference check skips notifications when the same context is set again.
                // InsideWorkflow and Workflow are notified too, because both are computed from
                // this property.
                if (!ReferenceEquals(_workflowContext, value))
                {
                    _workflowContext = value;
                    RaisePropertyChanged(() => WorkflowContext);
                    RaisePropertyChanged(() => InsideWorkflow);
                    RaisePropertyChanged(() => Workflow);
                }
            }
        }
        protected WorkflowViewModel()
        {
            EventManager.Subscribe<BeforeWorkflowSelectionEvent>(OnBeforeWorkflowSelectionEvent);
        }

        /// <summary>
        /// A context that holds no WorkflowNotificationDataContract counts as outside a workflow.
        /// </summary>
        public bool InsideWorkflow { get { return WorkflowContext != null && WorkflowContext.Contains<WorkflowNotificationDataContract>(); } }

        public WorkflowDataContract Workflow
        {
            get
            {
                if (!InsideWorkflow) return null;
                return WorkflowContext.Item<WorkflowNotificationDataContract>().Workflow;
            }
        }


        private void OnBeforeWorkflowSelectionEvent(BeforeWorkflowSelectionEvent beforeWorkflowSelectionEvent)
        {
            // Workflow is null outside a workflow, so the event is ignored then, and also when its
            // instance id belongs to a different workflow.
            if (Workflow != null && Workflow.WorkflowInstanceId == beforeWorkflowSelectionEvent.WorkflowInstanceId)
            {
                OnBeforeWorkflowSelected(ViewModelFactory.ApplicationContext, WorkflowContext);
            }
        }



        public void OnWorkflowActivated(WorkflowContext workflowContext)
        {
            // The context is stored first, so InitializeFromContext already sees InsideWorkflow
            // and Workflow derived from it.
            WorkflowContext = workflowContext;
            InitializeFromContext(ViewModelFactory.ApplicationContext, workflowContext);
        }


        public void OnWorkflowCompleted(WorkflowDataContract workflow)
        {
            // A call with no active workflow does nothing, so a repeated call after completion
            // does not run the hook again.
            if (InsideWorkflow)
            {
                // Assign WorkflowContext to null before calling OnWorkflowCompleted.
                // On WorkflowCompleted the dashboard is displayed with the result
                // of the workflow.
                var currentWorkflowContext = WorkflowContext;
                WorkflowContext = null;


                OnWorkflowCompleted(workflow, currentWorkflowContext);
            }
        }

        public void OnWorkflowCanceled(WorkflowDataContract workflow)
        {
            if (InsideWorkflow)
            {
                var currentWorkflowContext = WorkflowContext;
                // As with completion, the context is cleared first, so InsideWorkflow is false
                // while the cancel hook runs, and the hook gets the saved context instead.
                WorkflowContext = null;
                OnWorkflowCanceled(workflow, currentWorkflowContext);

            }
        }
    }
}
