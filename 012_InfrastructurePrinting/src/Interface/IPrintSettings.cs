using System.Printing;

namespace Infrastructure.Printing.Interface
{
    /// <summary>
    /// The print queue a job is sent to.
    /// </summary>
    public interface IPrintSettings
    {
        PrintQueue PrimaryPrintQueue { get; }
    }
}
