/*
 * Payloads for reporting the progress of a group batch: whether the progress bar finished, how
 * many items are still incomplete, and the open state of a grouping. Each pairs a source
 * identifier with one argument that is set once in the constructor.
 */
using System.ComponentModel;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.DataContract.Group;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class GroupBatchProgressionEvent
    {
        /// <summary>
        /// Argument holds the completion flag exactly as passed; the private setters keep it fixed
        /// after construction.
        /// </summary>
        public class ProgressBarCompleted : IArgumentValue<bool>, IEventSource
        {
            public ProgressBarCompleted(IEventSourceIdentifier sourceIdentifier, bool argument)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = argument;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public bool Argument { get; private set; }
        }

        /// <summary>
        /// The count is stored as passed, with no range check, so zero or a negative number reaches
        /// handlers unchanged.
        /// </summary>
        public class ProgressBarIncompletedCount : IArgumentValue<int>, IEventSource
        {
            public ProgressBarIncompletedCount(IEventSourceIdentifier sourceIdentifier, int argument)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = argument;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public int Argument { get; private set; }
        }

        /// <summary>
        /// A null data contract is accepted without a check and passes through to handlers as null.
        /// </summary>
        public class GroupingOpenState : IArgumentValue<GroupingOpenStateDataContract>, IEventSource
        {
            public GroupingOpenState(IEventSourceIdentifier source, 
                                    GroupingOpenStateDataContract arg)
            {
                EventSourceIdentifier = source;
                Argument = arg;
            }
            public GroupingOpenStateDataContract Argument { get; private set; }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }
        }
    }
}
