/*
 * Holds the event that reports, as a single bool with its source identifier, whether all mandatory
 * information on the receipt advanced options screen is filled out.
 */
namespace Pharmacy.Presentation.Container.Event.Groups
{
    /// <summary>
    /// Contains all definitions of events raised by the <see cref="IGroupBatchReceiptAdvancedOptionsParametersViewModel"/>
    /// </summary>
    public class GroupBatchReceiptAdvancedOptionsParametersViewModelEvent
    {
        /// <summary>
        /// Argument is exactly the isAllMandatoryInfoFilledOut value passed in; it is stored
        /// unchanged, and only subclasses can alter it through the protected setters.
        /// </summary>
        public class PublishMandatoryInformationChanged : ViewModelService.Event.IArgumentValue<bool>,
            ViewModelService.Event.IEventSource
        {
            public PublishMandatoryInformationChanged(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source,
                bool isAllMandatoryInfoFilledOut)
            {
                this.EventSourceIdentifier = source;
                this.Argument = isAllMandatoryInfoFilledOut;
            }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public bool Argument { get; protected set; }
        }
    }
}
