using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Note
{
    /// <summary>
    /// Creates a note.
    /// </summary>
    public interface ICreateNoteWorkflow : ISlaveWorkflow
    {
    }
}
