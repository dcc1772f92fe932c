using System;

namespace Infrastructure.Workflow.Client.Interface.Patient
{
    /// <summary>
    /// Proxy for the manage dashboard tile workflow. Cancel returns a bool while Save returns
    /// nothing, so callers must check the cancel result.
    /// </summary>
    public interface IManageDashboardTileWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// Executes the manage dashboard tile.
        /// </summary>
        /// <param name="responsibleUniqueId">The responsible unique id.</param>
        /// <param name="callback">The callback.</param>
        IWorkflowDataContext ExecuteManageDashboardTile(Guid responsibleUniqueId,Action<IWorkflowDataContext> callback = null);

        /// <summary>
        /// Saves the manage dashboard tile.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        void SaveManageDashboardTile(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Cancels the manage dashboard tile.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        bool CancelManageDashboardTile(IWorkflowDataContext workflowDataContext);
    }
}
