using Microsoft.Practices.Prism.Events;

namespace Infrastructure.WPF.PrismEvent
{
    /// <summary>
    /// Published when a modal panel opens (Activate true) or closes (Activate false); Sender is
    /// the panel.
    /// </summary>
    public class ActivateModalChangeEvent : CompositePresentationEvent<ActivateModalChangeEvent>
    {
        public bool Activate { get; set; }

        public object Sender { get; set; }
    }
}
