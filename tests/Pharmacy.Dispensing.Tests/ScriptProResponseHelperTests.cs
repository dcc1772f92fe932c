using Pharmacy.Dispensing.ScriptPro.Constants;
using Pharmacy.Dispensing.ScriptPro.Utilities;
using Xunit;

namespace Pharmacy.Dispensing.Tests
{
    public class ScriptProResponseHelperTests
    {
        [Fact]
        public void GetEventType_ScriptStatusAloneIsAFillEvent_WithAnotherChildItIsNone()
        {
            Assert.Equal(ScriptProMessageEventType.FillEvent,
                ScriptProResponseHelper.GetEventType("<Message><EventContents><ScriptStatus /></EventContents></Message>"));
            Assert.Null(ScriptProResponseHelper.GetEventType("<Message><EventContents><ScriptStatus /><ScriptStatus /></EventContents></Message>"));
        }
    }
}
