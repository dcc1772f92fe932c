using Microsoft.Practices.Prism.Events;

namespace Infrastructure.WPF.PrismEvent
{
    /// <summary>
    /// Published when the application goes inactive; open prompts answer "no" and close.
    /// </summary>
    public class WpfApplicationInactiveEvent : CompositePresentationEvent<WpfApplicationInactiveEvent>
    {
    }
}
