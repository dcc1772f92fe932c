/*
 * Reads the Msg_ID Guid from an ACK or NAK reply's Message/MessageHeader. Any other shape raises
 * ArgumentException naming the subclass's MessageType.
 */
using System;
using System.Xml.Linq;

namespace Pharmacy.Dispensing.ScriptPro.Readers
{
    public abstract class AckNakResponseReader : ScriptProReaderBase<Guid>
    {
        protected override Guid DoRead(string message)
        {
            var root = XElement.Parse(message);
            if (root.Name == XName.Get("Message"))
            {
                var headerRoot = root.Element(XName.Get("MessageHeader"));
                if (headerRoot != null)
                {
                    var element = headerRoot.Element(XName.Get("Msg_ID"));
                    if (element != null)
                    {
                        Guid messageUid;
                        // The TryParse result is ignored, so a malformed Msg_ID yields the default
                        // Guid instead of an exception.
                        Guid.TryParse(element.Value, out messageUid);
                        return messageUid;
                    }
                }
            }
            throw new ArgumentException(String.Format("The '{0}' message received has invalid format.", MessageType));
        }
    }
}
