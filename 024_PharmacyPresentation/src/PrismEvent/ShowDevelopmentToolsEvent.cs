using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Asks the shell to show the development tools window; carries no data.
    /// </summary>
    public class ShowDevelopmentToolsEvent : CompositePresentationEvent<ShowDevelopmentToolsEvent>
    {
    }
}
