using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// Interface defining a slave workflow, allowing to bind a slave to a master
    /// </summary>
    public interface ISlaveWorkflow : IWorkflow
    {
        #region Events
        /// <summary>
        /// Master Workflow Referecne
        /// </summary>
        IMasterWorkflow MasterWorkflow { get; }

        /// <summary>
        /// Set Master Workflow
        /// </summary>
        /// <param name="masterWorkflow"></param>
        /// <param name="workflowContextParameter"></param>
        bool SetMasterWorkflow(IMasterWorkflow masterWorkflow, IWorkflowContextParameter workflowContextParameter = null);

        /// <summary>
        /// Set Workflow Context Parameter
        /// </summary>
        /// <param name="workflowContextParameter"></param>
        void SetWorkflowContextParameter(IWorkflowContextParameter workflowContextParameter);

        /// <summary>
        /// Workflow Context Parameter
        /// </summary>
        IWorkflowContextParameter WorkflowContextParameter { get; }
        #endregion // Events
    }
}
