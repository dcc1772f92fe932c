/*
 * Toggles a shell smart popup: Visible says whether to show it, and DataContext carries the
 * container view model for it.
 */
using Pharmacy.Presentation.Container.Interface;

using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowShellSmartPopupEvent : CompositePresentationEvent<ShowShellSmartPopupEvent>
    {
        public bool Visible { get; set; }

        public IContainerViewModel DataContext { get; set; }
    }
}
