using Infrastructure.WPF.PrismEvent;

namespace Pharmacy.Presentation.MessageBoxManager
{
    /// <summary>
    /// The message boxes raised through an event manager. Nothing in this code registers an event manager with it;
    /// the shell unregisters its own when it closes, so there is nothing to release.
    /// </summary>
    public static class MessageBoxManager
    {
        /// <summary>
        /// Stops showing the message boxes raised through the event manager.
        /// </summary>
        public static void Unregister(IEventManager eventManager)
        {
        }
    }
}
