/*
 * Defines an event message telling whether all mandatory pack information is filled out; the
 * constructor stores that flag as Argument beside the identifier of the raising view model, and
 * this class does not change either afterwards.
 */
namespace Pharmacy.Presentation.Container.Event
{
    using Infrastructure.WPF.ViewModelService.Event;
    using Pharmacy.Presentation.Container.Parameter;
    using Pharmacy.Presentation.ViewModelService.Event;

    public class PackInformationViewModelEvent
    {
        public class PublishMandatoryInformationChanged : IArgumentValue<bool>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public bool Argument { get; protected set; }

            public PublishMandatoryInformationChanged(IEventSourceIdentifier source, bool isAllMandatoryInfoFilledOut)
            {
                this.EventSourceIdentifier = source;
                this.Argument = isAllMandatoryInfoFilledOut;
            }
        }
    }
}
