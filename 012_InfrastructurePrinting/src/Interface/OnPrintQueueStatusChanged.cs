using System.Printing;

namespace Infrastructure.Printing.Interface
{
    /// <summary>
    /// Called when the number of jobs of a monitored print queue changes.
    /// </summary>
    public delegate void OnPrintQueueStatusChanged(PrintQueue printQueue);
}
