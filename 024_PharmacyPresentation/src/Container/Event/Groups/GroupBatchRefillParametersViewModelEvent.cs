using Pharmacy.Presentation.Container.Event.Groups.Argument;

namespace Pharmacy.Presentation.Container.Event.Groups
{
    // We need to have different events for every view because when user is inside Refill or Modify remote screen
    // we don't want to change the states of the buttons for the other remote screen.
    // Also, since Refill and Modify parameters screens are in the same tab, we can't redirect the request to the correct screen.
    public class GroupBatchRefillParametersViewModelEvent
    {
        /// <summary>
        /// Refill options published by the refill parameters screen, kept apart from the modify
        /// screen's event of the same name.
        /// </summary>
        public class PublishGroupBatchRefillNewParameters : ViewModelService.Event.IArgumentValue<PublishGroupBatchRefillNewParametersArgument>,
           ViewModelService.Event.IEventSource
        {
            public PublishGroupBatchRefillNewParameters(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source, PublishGroupBatchRefillNewParametersArgument publishGroupBatchRefillNewParametersArgument)
            {
                this.EventSourceIdentifier = source;
                this.Argument = publishGroupBatchRefillNewParametersArgument;
            }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public PublishGroupBatchRefillNewParametersArgument Argument { get; protected set; }
        }

        /// <summary>
        /// Has the same shape as the receipt screen's event but is a separate type, so a refill
        /// listener never reacts to receipt field changes.
        /// </summary>
        public class PublishMandatoryInformationChanged : ViewModelService.Event.IArgumentValue<bool>,
            ViewModelService.Event.IEventSource
        {
            public PublishMandatoryInformationChanged(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source,
                bool isAllMandatoryInfoFilledOut)
            {
                this.EventSourceIdentifier = source;
                // True only when every mandatory refill field is filled out.
                this.Argument = isAllMandatoryInfoFilledOut;
            }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public bool Argument { get; protected set; }
        }
    }
}
