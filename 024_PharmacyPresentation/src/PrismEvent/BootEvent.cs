using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Reports a step of the start (a module being initialised, or a logon step) to the progress
    /// window.
    /// </summary>
    public class BootEvent : CompositePresentationEvent<BootEvent>
    {
        public string Title { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// True when Message is the name of the module being initialised.
        /// </summary>
        public bool IsModuleInit { get; set; }
    }
}
