using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Claim
{
    /// <summary>
    /// Reverses a claim.
    /// </summary>
    public interface IReversalClaimWorkflow : ISlaveWorkflow
    {
    }
}
