/*
 * Turns a fill event message into a DispenserEventDataContract by reading the children of its
 * single ScriptStatus element. A missing child becomes an empty string, a non-numeric count
 * becomes 0, and an unknown State becomes the enum's default. After the version check, only
 * unparsable XML or a missing or repeated ScriptStatus makes the read throw.
 */
namespace Pharmacy.Dispensing.Parata.Readers
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml.Linq;

    using Constants;

    using Infrastructure.DataContract.Dispenser;
    using Infrastructure.DataContract.Dispenser.Enum;
    using System.Diagnostics;

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public class EventResponseReader : ParataReaderBase<DispenserEventDataContract>
    {
        protected override string MessageType
        {
            get { return ParataMessageType.Event; }
        }

        protected override DispenserEventDataContract DoRead(string message)
        {
            // Descendants searches the whole tree, so ScriptStatus may sit at any depth. Single
            // throws when there is none or more than one.
            var xScriptStatus = XElement.Parse(message).Descendants(XName.Get(ParataMessageTag.ScriptStatus)).Single();

            return new DispenserEventDataContract
                {
                    RxId = ReadElement(xScriptStatus, ParataMessageTag.RxId),
                    RxNumber = ReadElement(xScriptStatus, ParataMessageTag.RxNumber),

                    // Used to determine if this is a refill fill.
                    RefillNumber = ConvertToInt(ReadElement(xScriptStatus, ParataMessageTag.RefillNumber)),
                    State = GetStatus(xScriptStatus),
                    ErrorCode = ReadElement(xScriptStatus, ParataMessageTag.ErrorCode),
                    DeviceName = ReadElement(xScriptStatus, ParataMessageTag.DeviceName),
                    Replenisher = ReadElement(xScriptStatus, ParataMessageTag.Replenisher),
                    DropOffLocation = ReadElement(xScriptStatus, ParataMessageTag.DropOffLocation),

                    LotNumber = ReadElement(xScriptStatus, ParataMessageTag.LotNumber),
                    LotExpirationDate = ReadElement(xScriptStatus, ParataMessageTag.LotExpirationDate),
                    VialCount = ConvertToInt(ReadElement(xScriptStatus, ParataMessageTag.VialCount))
                };
        }

        private string ReadElement(XElement parent, string messageTag)
        {
            // Only direct children of ScriptStatus are read, and an element of the same name
            // deeper down is ignored.
            var x = parent.Element(XName.Get(messageTag));
            if (x != null)
            {
                return x.Value;
            }
            else
            {
               return string.Empty;
            }
        }

        private DispenserFillEventStatus GetStatus(XElement scriptStatus)
        {
            DispenserFillEventStatus status;
            var statusName = ReadElement(scriptStatus, ParataMessageTag.State);

            // This overload is case-sensitive and its result is ignored, so unrecognised text
            // leaves status at default(DispenserFillEventStatus). A numeric string such as "7" is
            // accepted even when no member has that value.
            System.Enum.TryParse(statusName, out status);

            return status;
        }

        private int ConvertToInt(string valueString)
        {
            int value;

            // For example, "3" gives 3, while "", "3.0" or a value beyond the int range all give
            // 0.
            int.TryParse(valueString, out value);
            return value;
        }
    }
}
