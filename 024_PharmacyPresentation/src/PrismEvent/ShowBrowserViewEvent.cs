using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Asks to show (Visible) or close the browser view, with the address and options to apply.
    /// </summary>
    public class ShowBrowserViewEvent : CompositePresentationEvent<ShowBrowserViewEvent>
    {
        public bool Visible { get; set; }

        public WebAddress WebAddress { get; set; }

        public bool CanClose { get; set; }

        public bool CanBrowse { get; set; }

        public bool ShowPopOut { get; set; }
    }
}
