/*
 * Reports through a read-only flag whether content has been rendered.
 */
namespace Infrastructure.WPF.SmartAdornerPanelControl
{
    public interface IContentRendered
    {
        bool IsContentRendered { get; }
    }
}
