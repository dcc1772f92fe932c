using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Note
{
    /// <summary>
    /// Creates one note per item of its batch.
    /// </summary>
    public interface IBatchCreateNoteWorkflow : IBatchWorkflow
    {
    }
}
