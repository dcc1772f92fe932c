using System.Globalization;
using Microsoft.Practices.Prism.Events;

namespace Infrastructure.WPF.PrismEvent
{
    /// <summary>
    /// Published when the user switches the application's language; carries the new culture.
    /// </summary>
    public class LanguageChangedEvent : CompositePresentationEvent<LanguageChangedEvent>
    {
        public CultureInfo CultureInfo { get; set; }
    }
}
