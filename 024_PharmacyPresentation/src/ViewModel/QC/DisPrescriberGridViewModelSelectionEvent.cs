/*
 * Event payload that carries a selected DIS health provider detail together with the identifier of
 * the source that raised it.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.ViewModel.QC
{
    public class DisPrescriberGridViewModelSelectionEvent : IArgumentValue<DisHealthProviderDetailDataContract>, IEventSource
    {
        /// <summary>
        /// Both values are set only here; the private setters keep them fixed for handlers.
        /// </summary>
        public DisPrescriberGridViewModelSelectionEvent(IEventSourceIdentifier sourceIdentifier,
            DisHealthProviderDetailDataContract argument)
        {
            EventSourceIdentifier = sourceIdentifier;
            Argument = argument;
        }

        public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

        public DisHealthProviderDetailDataContract Argument { get; private set; }
    }
}
