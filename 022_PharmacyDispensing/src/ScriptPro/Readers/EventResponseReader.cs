/*
 * Turns a fill-event message into a DispenserEventDataContract: RxId is the header's Msg_ID, State
 * is the ScriptStatus State parsed to DispenserFillEventStatus, and ErrorCode is its text.
 * ConsumeEvent calls it after GetEventType has found a lone ScriptStatus under EventContents.
 * Missing child elements become empty strings rather than errors.
 */
using Infrastructure.DataContract.Dispenser;
using Infrastructure.DataContract.Dispenser.Enum;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Pharmacy.Dispensing.ScriptPro.Readers
{
    public class EventResponseReader : ScriptProReaderBase<DispenserEventDataContract>
    {
        protected override String MessageType
        {
            get { return "EVENT"; }
        }

        protected override DispenserEventDataContract DoRead(String message)
        {
            var root = XElement.Parse(message);
            // Single throws when there are zero or several ScriptStatus descendants anywhere in
            // the message, so such an event fails the read.
            var scriptStatus = root.Descendants(XName.Get("ScriptStatus")).Single();
            // The fill is named by the header's Msg_ID, the id the ACK and NAK are matched by.
            var msgId = root.Elements(XName.Get("MessageHeader")).Elements(XName.Get("Msg_ID")).FirstOrDefault();

            return new DispenserEventDataContract
            {              
                RxId = msgId != null ? msgId.Value : String.Empty,
                State = GetStatus(scriptStatus),
                ErrorCode = ReadElement(scriptStatus, "ErrorCode")               
            };
        }

        private String ReadElement(XElement parent, String messageTag)
        {
            var element = parent.Element(XName.Get(messageTag));
            if(element != null)
                return element.Value;

            return String.Empty;
        }

        private DispenserFillEventStatus GetStatus(XElement scriptStatus)
        {
            DispenserFillEventStatus state;
            // An unknown or empty State leaves the enum's default value, and no error is raised.
            Enum.TryParse(ReadElement(scriptStatus, "State"), out state);

            return state;
        }
    }
}
