/*
 * Reads ACK replies; its MessageType labels format errors as ACK.
 */
using System;

namespace Pharmacy.Dispensing.ScriptPro.Readers
{
    public class AckResponseReader : AckNakResponseReader
    {
        protected override String MessageType
        {
            get { return "ACK"; }
        }
    }
}
