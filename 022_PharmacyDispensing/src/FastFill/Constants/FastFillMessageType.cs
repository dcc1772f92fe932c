/*
 * ASCII ACK and NAK bytes, matched against the first byte of each dispenser reply.
 */
namespace Pharmacy.Dispensing.FastFill.Constants
{
    public class FastFillMessageType
    {
        public const byte Ack = 0x06;
        public const byte Nak = 0x15;       
    }
}
