namespace Pharmacy.DataContract.Workflow.Definition
{
    /// <summary>
    /// Root class for Workflow with empty workflow definition, not as a batch
    /// </summary>
    public abstract class ConsultWorkflowDefinition : EmptyWorkflowDefinition
    {
        #region Constants

        /// <summary>
        /// Name of the data request that consult workflows use to fetch attached data.
        /// </summary>
        public const string ConsultWorkflowAttachedDataRequestName = "ConsultWorkflow.AttachedData";

        #endregion
    }
}
