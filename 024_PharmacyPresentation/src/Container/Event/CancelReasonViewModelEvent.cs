/*
 * Defines an event message that carries a CloseCancelReasonArgument with the identifier of the
 * view model that raised it; both are set in the constructor, and this class does not change
 * either afterwards.
 */
namespace Pharmacy.Presentation.Container.Event
{
    using Infrastructure.WPF.ViewModelService.Event;
    using Pharmacy.Presentation.ViewModelService.Event;
    using Pharmacy.Presentation.Container.Parameter;
    using Pharmacy.Presentation.Container.Event.Prescription.Argument;

    public class CancelReasonViewModelEvent
    {
        public class CloseCancelReasonEvent : IArgumentValue<CloseCancelReasonArgument>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public CloseCancelReasonArgument Argument { get; protected set; }

            public CloseCancelReasonEvent(IEventSourceIdentifier source, CloseCancelReasonArgument arg)
            {
                this.EventSourceIdentifier = source;
                this.Argument = arg;
            }
        }
    }
}
