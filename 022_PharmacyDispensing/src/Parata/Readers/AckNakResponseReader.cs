/*
 * Reads the message ID from an acknowledgement or rejection reply. The root must be ParataRds_Msg
 * with a Msg_Header child holding Msg_ID, and subclasses supply only the MessageType name shown in
 * the format error.
 */
namespace Pharmacy.Dispensing.Parata.Readers
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Linq;
    using Constants;
    using System.Diagnostics;

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public abstract class AckNakResponseReader : ParataReaderBase<Guid>
    {
        #region Protected Methods

        protected override Guid DoRead(string message)
        {
            XElement e = XElement.Parse(message);
            if (e.Name == XName.Get(ParataMessageTag.Root))
            {
                var xHeader = e.Element(XName.Get(ParataMessageTag.Header));
                if (xHeader != null)
                {
                    var xMsgId = xHeader.Element(XName.Get(ParataMessageTag.MsgId));
                    if (xMsgId != null)
                    {
                        // A Msg_ID that is present but is not a GUID is not treated as an error.
                        // The TryParse result is ignored and the default Guid is returned.
                        Guid.TryParse(xMsgId.Value, out var uid);
                        return uid;
                    }
                }
            }
            throw new ArgumentException(string.Format("The '{0}' message received has invalid format.", MessageType));
        }

        #endregion
    }
}
