using System;
using System.Linq;
using System.Xml.Linq;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Pharmacy.Dispensing.FastFill;
using Pharmacy.Dispensing.FastFill.Utilities;
using Pharmacy.Dispensing.KirbyLesterKLSR;
using Pharmacy.Dispensing.KirbyLesterKLSR.Utilities;
using Pharmacy.Dispensing.Parata;
using Pharmacy.Dispensing.Parata.Builders;
using Pharmacy.Dispensing.ScriptPro;
using Xunit;

namespace Pharmacy.Dispensing.Tests
{
    /// <summary>
    /// The TCP messengers of the dispensers, each talking to a device that the test runs on
    /// 127.0.0.1: the request framed as the device reads it, the device's answer read back.
    /// </summary>
    public class DispenserTcpMessengerTests
    {
        private static string MessageId(string request)
        {
            return XElement.Parse(request).Descendants("Msg_ID").Single().Value;
        }

        [Fact]
        public void Parata_InventoryRequestIsSentAndTheDeviceAckIsReadBack()
        {
            using (var device = new LoopbackDevice())
            {
                var request = device.Answer(r => r.EndsWith("</ParataRds_Msg>"),
                    r => "<ParataRds_Msg><Msg_Header><Version>6.6</Version><Msg_ID>" + MessageId(r) + "</Msg_ID><MsgType>ACK</MsgType></Msg_Header></ParataRds_Msg>");
                var sink = new MessageSink();
                var messenger = new ParataMessenger();
                messenger.SetDispenserMessageCallback(sink.Add);
                var messageId = Guid.NewGuid();
                try
                {
                    messenger.Connect("127.0.0.1", device.Port);
                    messenger.Send(messageId, DispenserMessageType.RequestInventory, new NdcListRequestBuilder().Build(messageId));

                    var sent = sink.WaitFor(m => m.State == DispenserMessageState.Sending);
                    var acknowledged = sink.WaitFor(m => m.State == DispenserMessageState.Sent);
                    Assert.Equal(DispenserMessageType.RequestInventory, sent.Type);
                    Assert.Contains("<RequestType>GetAllNdcStatus</RequestType>", request.Result);
                    Assert.Equal(messageId.ToString("N"), acknowledged.Identifier);
                    Assert.Equal(DeviceType.Parata, acknowledged.DeviceType);
                }
                finally
                {
                    messenger.Disconnect();
                }
            }
        }

        [Fact]
        public void ScriptPro_MessageIsSentAndTheDeviceAckIsReadBack()
        {
            using (var device = new LoopbackDevice())
            {
                var messageId = Guid.NewGuid();
                var request = device.Answer(r => r.EndsWith("</Message>"),
                    r => "<Message><MessageHeader><Msg_ID>" + MessageId(r) + "</Msg_ID><MsgType>ACK</MsgType></MessageHeader></Message>");
                var sink = new MessageSink();
                var messenger = new ScriptProMessenger();
                messenger.SetDispenserMessageCallback(sink.Add);
                try
                {
                    messenger.Connect("127.0.0.1", device.Port);
                    messenger.Send(messageId, DispenserMessageType.FillRequest,
                        "<Message><MessageHeader><Msg_ID>" + messageId.ToString("N") + "</Msg_ID><MsgType>FILL</MsgType></MessageHeader></Message>");

                    var acknowledged = sink.WaitFor(m => m.State == DispenserMessageState.MessageAccepted);
                    Assert.NotNull(sink.WaitFor(m => m.State == DispenserMessageState.Sent && m.Type == DispenserMessageType.FillRequest));
                    Assert.Equal(messageId.ToString("N"), acknowledged.Identifier);
                    Assert.Equal(DeviceType.ScriptPro, acknowledged.DeviceType);
                }
                finally
                {
                    messenger.Disconnect();
                }
            }
        }

        [Fact]
        public void FastFill_FramedRequestIsSentAndTheAckByteIsReadBack()
        {
            using (var device = new LoopbackDevice())
            {
                var request = device.Answer(r => r.EndsWith("\u0003"), r => "\u0006");
                var sink = new MessageSink();
                var messenger = new FastFillMessenger();
                messenger.SetDispenserMessageCallback(sink.Add);
                var frame = new FastFillFlatFile();
                frame.AddDelimitedField("RX|1234567", 8);
                frame.AddFixedLengthField("AB", 5);
                frame.EndMessage();
                var messageId = Guid.NewGuid();
                try
                {
                    messenger.Connect("127.0.0.1", device.Port);
                    messenger.Send(messageId, DispenserMessageType.FillRequest, frame.MessageData);

                    Assert.Equal("\u0002RX 12345|AB   \u0003", request.Result);
                    var answer = sink.WaitFor(m => m.State == DispenserMessageState.InformationReceived);
                    Assert.Equal(messageId.ToString("N"), answer.Identifier);
                    Assert.Equal(DeviceType.FastFill, answer.DeviceType);
                }
                finally
                {
                    messenger.Disconnect();
                }
            }
        }

        [Fact]
        public void KirbyLester_FramedRequestIsSentAndTheAckFieldIsReadBack()
        {
            using (var device = new LoopbackDevice())
            {
                var request = device.Answer(r => r.EndsWith("\u0003"), r => "\u0002KL|0001|\u0006|\u0003");
                var sink = new MessageSink();
                var messenger = new KirbyLesterKLSRMessenger();
                messenger.SetDispenserMessageCallback(sink.Add);
                var frame = new KirbyLesterKLSRFlatFile();
                frame.AddField("P");
                frame.AddField("Doe|John", 6);
                frame.EndMessage();
                var messageId = Guid.NewGuid();
                try
                {
                    messenger.Connect("127.0.0.1", device.Port);
                    messenger.Send(messageId, DispenserMessageType.FillRequest, frame.MessageData);

                    Assert.Equal("\u0002P|Doe Jo|\u0003", request.Result);
                    var answer = sink.WaitFor(m => m.Type == DispenserMessageType.AckNack);
                    Assert.Equal(DispenserMessageState.ProcessedOk, answer.State);
                    Assert.Equal(messageId.ToString("N"), answer.Identifier);
                }
                finally
                {
                    messenger.Disconnect();
                }
            }
        }
    }
}
