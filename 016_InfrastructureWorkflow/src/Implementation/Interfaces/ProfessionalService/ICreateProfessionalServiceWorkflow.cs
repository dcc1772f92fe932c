using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.ProfessionalService
{
    /// <summary>
    /// Creates a professional service.
    /// </summary>
    public interface ICreateProfessionalServiceWorkflow : ISlaveWorkflow
    {
    }
}
