/*
 * Defines a selection event that a folder view model can raise. It carries only the identifier of
 * its source, and its argument is always null, so receiving the event is the whole signal.
 */
namespace Pharmacy.Presentation.Module.Communications.Events
{
    using Infrastructure.WPF.ViewModelService.Event;

    using Pharmacy.Presentation.ViewModelService.Event;

    public class FolderViewModelEvent
    {
        public class SelectedMessageEvent : IArgumentValue<object>, IEventSource
        {
            public SelectedMessageEvent(IEventSourceIdentifier sourceIdentifier)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = null;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public object Argument { get; private set; }
        }
    }

}
