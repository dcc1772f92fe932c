using Infrastructure.Workflow.Client.Interface;

namespace Pharmacy.Presentation.Module.Note.Interface
{
    /// <summary>
    /// Common interface of the note workflow proxies.
    /// </summary>
    public interface INoteWorkflowProxy : IWorkflowEntityProxyBase
    {
    }
}
