using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IWorkflowDefinitionResolver
    /// </summary>
    public interface IWorkflowDefinitionResolver
    {
        /// <summary>
        /// Resolves the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Return the workflow definition</returns>
        IWorkflowDefinition Resolve(WorkflowType type);
    }
}
