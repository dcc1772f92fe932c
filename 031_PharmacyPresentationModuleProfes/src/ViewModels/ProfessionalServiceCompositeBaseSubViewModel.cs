/*
 * Abstract base for sub view models that take part in a shared professional-service workflow
 * through five static composite commands. The constructor wraps each virtual hook in its own
 * DelegateCommand and registers it with the matching composite in ProfessionalServiceCommands, so
 * running a composite reaches every registered sub view model's override. Each hook is an empty
 * virtual, so subclasses override only the steps they need. Dispose(true) unregisters the same
 * command instances; the finalizer path skips this and only marks the object disposed.
 */
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.ProfessionalService.Commands;
using Infrastructure.Workflow.Client.Interface;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    public abstract class ProfessionalServiceCompositeBaseSubViewModel : ContainerViewModel
    {
        #region Variables

        /// <summary>
        /// Each wrapper is kept in a field because UnregisterCommand needs the same instance that
        /// was registered.
        /// </summary>
        private readonly DelegateCommand<WorkflowContext> _initializeFromWorkflowContextCompositeCommand;
        private readonly DelegateCommand<WorkflowContext> _persistInWorkflowContextCompositeCommand;
        private readonly DelegateCommand<WorkflowContext> _onWorkflowCanceledCompositeCommand;
        private readonly DelegateCommand<WorkflowContext> _onWorkflowCompletedCompositeCommand;

        /// <summary>
        /// Unlike the four commands above, this one carries an IWorkflowDataContext rather than a
        /// WorkflowContext.
        /// </summary>
        private readonly DelegateCommand<IWorkflowDataContext> _initializeFromWorkflowDataContextCompositeCommand;

        #endregion

        /// <summary>
        /// Registration happens here, so every instance is wired in from construction and stays
        /// registered until Dispose(true) runs.
        /// </summary>
        protected ProfessionalServiceCompositeBaseSubViewModel(string name) : base(name)
        {
            _initializeFromWorkflowContextCompositeCommand =
                new DelegateCommand<WorkflowContext>(InitializeFromWorkflowContext);
            ProfessionalServiceCommands.InitializeFromWorkflowContextCompositeCommand.RegisterCommand(
                _initializeFromWorkflowContextCompositeCommand);

            _persistInWorkflowContextCompositeCommand =
                new DelegateCommand<WorkflowContext>(PersistInWorkflowContext);
            ProfessionalServiceCommands.PersistInWorkflowContextCompositeCommand.RegisterCommand(
                _persistInWorkflowContextCompositeCommand);

            _onWorkflowCanceledCompositeCommand = new DelegateCommand<WorkflowContext>(OnWorkflowCanceled);
            ProfessionalServiceCommands.OnWorkflowCanceledCompositeCommand.RegisterCommand(
                _onWorkflowCanceledCompositeCommand);

            _onWorkflowCompletedCompositeCommand = new DelegateCommand<WorkflowContext>(OnWorkflowCompleted);
            ProfessionalServiceCommands.OnWorkflowCompletedCompositeCommand.RegisterCommand(
                _onWorkflowCompletedCompositeCommand);

            _initializeFromWorkflowDataContextCompositeCommand =
                new DelegateCommand<IWorkflowDataContext>(InitializeFromWorkflowDataContext);
            ProfessionalServiceCommands.InitializeFromWorkflowDataContextCompositeCommand.RegisterCommand(
                _initializeFromWorkflowDataContextCompositeCommand);
        }

        /// <summary>
        /// Runs once for each registered instance when the composite is executed with a
        /// WorkflowContext; the base version does nothing.
        /// </summary>
        protected virtual void InitializeFromWorkflowContext(WorkflowContext workflowContext)
        {
        }

        protected virtual void PersistInWorkflowContext(WorkflowContext workflowContext)
        {
        }

        /// <summary>
        /// The canceled and completed hooks get the same shared context as the other
        /// WorkflowContext commands.
        /// </summary>
        protected virtual void OnWorkflowCanceled(WorkflowContext obj)
        {
        }

        protected virtual void OnWorkflowCompleted(WorkflowContext obj)
        {
        }

        /// <summary>
        /// Reached through its own composite command, separate from the WorkflowContext hooks.
        /// </summary>
        protected virtual void InitializeFromWorkflowDataContext(IWorkflowDataContext workflowDataContext)
        {
        }

        /// <summary>
        /// Passes false, so unregistering from the static composites is left to an explicit
        /// Dispose.
        /// </summary>
        ~ProfessionalServiceCompositeBaseSubViewModel()
        {
            Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The Disposed guard makes repeated calls do nothing after the first.
            if (!Disposed)
            {
                // Only an explicit dispose removes the five registrations from the shared
                // composites.
                if (disposing)
                {
                    ProfessionalServiceCommands.InitializeFromWorkflowContextCompositeCommand.UnregisterCommand(
                        _initializeFromWorkflowContextCompositeCommand);
                    ProfessionalServiceCommands.PersistInWorkflowContextCompositeCommand.UnregisterCommand(
                        _persistInWorkflowContextCompositeCommand);
                    ProfessionalServiceCommands.OnWorkflowCanceledCompositeCommand.UnregisterCommand(
                        _onWorkflowCanceledCompositeCommand);
                    ProfessionalServiceCommands.OnWorkflowCompletedCompositeCommand.UnregisterCommand(
                        _onWorkflowCompletedCompositeCommand);
                    ProfessionalServiceCommands.InitializeFromWorkflowDataContextCompositeCommand.UnregisterCommand(
                        _initializeFromWorkflowDataContextCompositeCommand);
                }

                // Set on both paths, so a later call does not unregister a second time.
                Disposed = true;
            }
        }
    }
}
