using Infrastructure.DataContract.Dispenser.Enum;
using Pharmacy.Dispensing.ScriptPro.Constants;
using Pharmacy.Dispensing.ScriptPro.Readers;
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

        /// <summary>
        /// A fill event names its fill by the header's Msg_ID, as the ACK and NAK do.
        /// </summary>
        [Fact]
        public void EventResponseReader_FillEventCarriesTheHeaderMsgIdAsRxId()
        {
            var fillEvent = new EventResponseReader().Read(
                "<Message><MessageHeader><Msg_ID>0f8fad5bd9cb469fa16570867728950e</Msg_ID><MsgType>EVENT</MsgType></MessageHeader>" +
                "<EventContents><ScriptStatus><State>Completed</State></ScriptStatus></EventContents></Message>");

            Assert.Equal("0f8fad5bd9cb469fa16570867728950e", fillEvent.RxId);
            Assert.Equal(DispenserFillEventStatus.Completed, fillEvent.State);
        }
    }
}
