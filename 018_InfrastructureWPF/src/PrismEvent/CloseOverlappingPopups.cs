using Microsoft.Practices.Prism.Events;

namespace Infrastructure.WPF.PrismEvent
{
    /// <summary>
    /// Published when a modal popup opens, so that panels and popups it would overlap close.
    /// </summary>
    public class CloseOverlappingPopups : CompositePresentationEvent<CloseOverlappingPopups>
    {
    }
}
