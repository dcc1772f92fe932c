/*
 * Carries a notification message type, an optional Delay and a Cancelled flag; it shares no base
 * class with the report arguments.
 */
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Container.Event.Groups.Argument
{
    public class PublishGroupBatchSendNotificationNewParametersArgument
    {
        public bool Cancelled { get; set; }

        public CommunicationNotificationMessageType MessageType { get; set; }

        public int? Delay { get; set; }
    }
}
