using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Asks the shell to open the DIS user preferences; StartEhrUserPreference is set by the DIS broadcast notification.
    /// </summary>
    public class UserPreferenceDisEvent : CompositePresentationEvent<UserPreferenceDisEvent>
    {
        public bool StartEhrUserPreference { get; set; }
    }
}
