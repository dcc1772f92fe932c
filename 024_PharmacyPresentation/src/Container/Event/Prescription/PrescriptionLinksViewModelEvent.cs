using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    /// <summary>
    /// Holds the events raised when a prescription link is clicked.
    /// </summary>
    public static class PrescriptionLinksViewModelEvent
    {
        /// <summary>
        /// PrescriptionLinksEvent
        /// </summary>
        public class PrescriptionLinksEvent : IArgumentValue<PrescriptionLinksClickArgument>, IEventSource
        {
            /// <summary>
            ///   Gets or sets the event source identifier.
            /// </summary>
            /// <value>The event source identifier.</value>
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            /// <summary>
            /// Gets or sets the argument.
            /// </summary>
            /// <value>The argument.</value>
            public PrescriptionLinksClickArgument Argument { get; protected set; }

            /// <summary>
            /// PrescriptionLinksEvent
            /// </summary>
            /// <param name="source"></param>
            /// <param name="arg"></param>
            public PrescriptionLinksEvent(IEventSourceIdentifier source, PrescriptionLinksClickArgument arg)
            {
                // The source is stored without checks. Subscribers rely on it to tell which view
                // raised the click.
                this.EventSourceIdentifier = source;
                // The click argument is passed on by reference, not copied.
                this.Argument = arg;
            }
        }
    }
}
