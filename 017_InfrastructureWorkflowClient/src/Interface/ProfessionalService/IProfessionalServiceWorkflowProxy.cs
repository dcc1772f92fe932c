namespace Infrastructure.Workflow.Client.Interface.ProfessionalService
{
    /// <summary>
    /// Interface for the professional service proxy
    /// </summary>
    public interface IProfessionalServiceWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// Determines whether this instance [can save professional service].
        /// </summary>
        /// <returns>
        ///    <c>true</c> if this instance [can save professional service]; otherwise, <c>false</c>.
        /// </returns>
        bool CanSaveProfessionalService(IWorkflowDataContext workflowDataContext, bool? isAdministrativeService);

        /// <summary>
        /// Saves the professional service.
        /// </summary>
        void SaveProfessionalService(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Cancel the save professional service.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        void CancelProfessionalService(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Gets the Professional service data contract request.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        /// <returns></returns>
        string GetProfessionalServiceServiceDataContractRequest(IWorkflowDataContext workflowDataContext = null);

        /// <summary>
        /// Determines whether this instance [can cancel professional service].
        /// </summary>
        /// <returns>
        ///    <c>true</c> if this instance [can cancel professional service]; otherwise, <c>false</c>.
        /// </returns>
        bool CanCancelProfessionalService(IWorkflowDataContext workflowDataContext);
    }
}
