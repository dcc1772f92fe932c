using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Printing
{
    /// <summary>
    /// Prints a sheet.
    /// </summary>
    public interface IPrintSheetWorkflow : ISlaveWorkflow
    {
    }
}
