using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.ProfessionalService
{
    /// <summary>
    /// Updates a professional service.
    /// </summary>
    public interface IUpdateProfessionalServiceWorkflow : ISlaveWorkflow
    {
    }
}
