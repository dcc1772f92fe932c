using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    /// <summary>
    /// Holds the events of the refill authorization detail view for health professionals.
    /// </summary>
    public static class PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModelEvent
    {
        /// <summary>
        /// Print Refill Authorization Clinic Changed Event
        /// </summary>
        public class ClinicChanged : IArgumentValue<PrintRefillAuthorizationClinicChangedParametersArgument>, IEventSource
        {
            /// <summary>
            /// Gets or sets the event source identifier.
            /// </summary>
            /// <value>The event source identifier.</value>
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            /// <summary>
            /// Gets or sets the argument.
            /// </summary>
            /// <value>The argument.</value>
            public PrintRefillAuthorizationClinicChangedParametersArgument Argument { get; protected set; }

            /// <summary>
            /// Print Refill Authorization Clinic Changed Event
            /// </summary>
            /// <param name="source"></param>
            /// <param name="argument"></param>
            public ClinicChanged(IEventSourceIdentifier source, PrintRefillAuthorizationClinicChangedParametersArgument argument)
            {
                // The source is kept as given, with no null check.
                this.EventSourceIdentifier = source;
                // The clinic change argument is passed by reference to every subscriber.
                this.Argument = argument;
            }
        }
    }
}
