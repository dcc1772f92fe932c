/*
 * Message type strings matched or emitted exactly. Casing is mixed: "New", "Refill" and "Hold"
 * versus "ACK", "NAK" and "EVENT".
 */
namespace Pharmacy.Dispensing.ScriptPro.Constants
{
    public static class ScriptProMessageType
    {
        public const string New = "New";
        public const string TBD = "TBD";
        public const string Refill = "Refill";
        public const string Hold = "Hold";
        public const string Ack = "ACK";
        public const string Nak = "NAK";
        public const string Event = "EVENT";
    }
}
