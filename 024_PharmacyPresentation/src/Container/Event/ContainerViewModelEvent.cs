/*
 * Defines a dirty notification that pairs a source identifier with a string argument; both are set
 * once in the constructor through private setters, so an instance never changes after it is
 * created.
 */
namespace Pharmacy.Presentation.Container.Event
{
    using Infrastructure.WPF.ViewModelService.Event;
    using Pharmacy.Presentation.ViewModelService.Event;

    public class ContainerViewModelEvent
    {
        public class DirtyEvent : IArgumentValue<string>, IEventSource
        {
            public DirtyEvent(IEventSourceIdentifier source, string argument)
            {
                this.EventSourceIdentifier = source;
                this.Argument = argument;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public string Argument { get; private set; }
        }
    }
}
