/*
 * Carries a DIS service location summary together with the identifier of the source that raised
 * it, so receivers can tell which source made the selection.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.PrismEvent
{
    public class DisLocationSelectionEvent : IArgumentValue<DisServiceLocationSummaryDataContract>, IEventSource
    {
        public DisLocationSelectionEvent(IEventSourceIdentifier sourceIdentifier, DisServiceLocationSummaryDataContract argument)
        {
            EventSourceIdentifier = sourceIdentifier;
            Argument = argument;
        }

        /// <summary>
        /// Both values are set once in the constructor, and nothing in the class changes them
        /// afterwards.
        /// </summary>
        public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

        public DisServiceLocationSummaryDataContract Argument { get; private set; }
    }
}
