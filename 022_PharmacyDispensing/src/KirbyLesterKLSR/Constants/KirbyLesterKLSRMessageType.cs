/*
 * Ack and Nak bytes that the messenger matches against a reply's third field.
 */
namespace Pharmacy.Dispensing.KirbyLesterKLSR.Constants
{
    public class KirbyLesterKLSRMessageType
    {
        public const byte Ack = 0x06;
        public const byte Nak = 0x15;
    }
}
