using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.ProfessionalService
{
    /// <summary>
    /// Deletes a professional service.
    /// </summary>
    public interface IDeleteProfessionalServiceWorkflow : ISlaveWorkflow
    {
    }
}
