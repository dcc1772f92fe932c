/*
 * Holds the event-type name that ConsumeEvent matches to recognise fill events.
 */
using System;

namespace Pharmacy.Dispensing.ScriptPro.Constants
{
    public class ScriptProMessageEventType
    {
        public const String FillEvent = "FillEvent";
    }
}
