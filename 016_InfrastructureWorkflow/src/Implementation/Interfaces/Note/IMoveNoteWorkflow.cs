using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Note
{
    /// <summary>
    /// Moves a note to another patient.
    /// </summary>
    public interface IMoveNoteWorkflow : ISlaveWorkflow
    {
    }
}
