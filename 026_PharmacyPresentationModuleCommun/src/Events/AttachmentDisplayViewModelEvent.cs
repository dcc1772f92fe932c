/*
 * Wraps an attachment data contract together with the identifier of the view model that raised it.
 * A subscriber can then show that attachment and also tell where the request came from.
 */
namespace Pharmacy.Presentation.Module.Communications.Events
{
    using Infrastructure.DataContract.Messaging.MailDataContract;
    using Infrastructure.WPF.ViewModelService.Event;

    using Pharmacy.Presentation.ViewModelService.Event;

    public class AttachmentDisplayViewModelEvent
    {
        public class ShowAttachmentEvent : IArgumentValue<AttachmentDataContract>, IEventSource
        {
            public ShowAttachmentEvent(IEventSourceIdentifier sourceIdentifier, AttachmentDataContract attachment)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                // The attachment is stored exactly as given, and a null value is accepted.
                this.Argument = attachment;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public AttachmentDataContract Argument { get; private set; }
        }
    }

}
