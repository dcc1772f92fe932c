/*
 * Reads NAK replies; its MessageType labels format errors as NAK.
 */
using System;

namespace Pharmacy.Dispensing.ScriptPro.Readers
{
    public class NakResponseReader : AckNakResponseReader
    {
        protected override String MessageType
        {
            get { return "NAK"; }
        }
    }
}
