using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.TorsaTro
{
    /// <summary>
    /// Creates an electronic refill authorization request.
    /// </summary>
    public interface ICreateElectronicRefillAuthorizationWorkflow : ISlaveWorkflow
    {
    }
}
