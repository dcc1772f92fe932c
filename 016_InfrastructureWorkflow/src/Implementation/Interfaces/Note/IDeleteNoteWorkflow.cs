using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Note
{
    /// <summary>
    /// Deletes a note.
    /// </summary>
    public interface IDeleteNoteWorkflow : ISlaveWorkflow
    {
    }
}
