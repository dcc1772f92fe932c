namespace Infrastructure.Workflow.GeneralFunctionalGroups.Pharmacy.PharmacyWorkflow
{
    /// <summary>
    /// Pharmacy workflow types, cast into the shared Infrastructure.DataContract.Workflow.WorkflowType:
    /// each value is the shared one of the same workflow, or one the shared list does not use.
    /// </summary>
    public enum WorkflowType
    {
        /// <summary>
        /// The transaction workflow (shared WorkflowType.Transaction).
        /// </summary>
        Transaction = 800,

        /// <summary>
        /// The extemporaneous preparation workflow of a group; above the shared values.
        /// </summary>
        Extemporaneous = 1000
    }
}
