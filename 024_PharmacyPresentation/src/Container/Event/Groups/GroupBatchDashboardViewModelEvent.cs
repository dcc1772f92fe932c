/*
 * Wraps a GroupingOpenStateDataContract as a dashboard event argument, tied to the identifier of
 * whoever raised it.
 */
using Pharmacy.DataContract.Group;

namespace Pharmacy.Presentation.Container.Event.Groups
{
    public class GroupBatchDashboardViewModelEvent
    {
        public class GroupingOpenState : ViewModelService.Event.IArgumentValue<GroupingOpenStateDataContract>, ViewModelService.Event.IEventSource
        {
            /// <summary>
            /// Both values are stored as given, without null checks, and the setters are private,
            /// so neither can change after construction.
            /// </summary>
            public GroupingOpenState(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source, GroupingOpenStateDataContract arg)
            {
                this.EventSourceIdentifier = source;
                this.Argument = arg;
            }

            public GroupingOpenStateDataContract Argument { get; private set; }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; private set; }
        }
    }
}
