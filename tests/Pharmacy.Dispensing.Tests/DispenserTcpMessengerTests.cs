using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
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
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Infrastructure.DataContract.CDM;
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

        /// <summary>
        /// The fill request as the agent hands it to the dispenser: built by the ScriptPro builder
        /// (a refill of a service whose work order goes by mail: priority 3) and acknowledged.
        /// </summary>
        [Fact]
        public void ScriptPro_FillRequestIsSentAndTheDeviceAckIsReadBack()
        {
            using (var device = new LoopbackDevice())
            {
                var request = device.Answer(r => r.EndsWith("</Message>"),
                    r => "<Message><MessageHeader><Msg_ID>" + XElement.Parse(r).Descendants("MessageId").Single().Value + "</Msg_ID><MsgType>ACK</MsgType></MessageHeader></Message>");
                var sink = new MessageSink();
                var dispenser = new ScriptProDispenser(() => new ScriptProMessenger());
                dispenser.SetDispenserMessageCallback(sink.Add);
                var service = new PrescriptionServiceDataContract { UniqueId = Guid.NewGuid() };
                service.PrescriptionSpecific.RxNumber = new RxNumber(1234);
                service.PrescriptionServiceSpecific.ServiceIndex = 2;
                service.PrescriptionServiceSpecific.QtyIssued = 30;
                service.PrescriptionServiceSpecific.PrescriptionLinkedWorkOrders = new PrescriptionLinkedWorkOrdersDataContract
                {
                    new PrescriptionLinkedWorkOrderDataContract { WorkOrderNum = 77, DeliveryRouteType = DeliveryRouteType.Mail }
                };
                service.Common.ProductName = "METFORMIN 500";
                var fillRequest = new FillRequestDataContract
                {
                    PrescriptionService = service,
                    Patient = new PatientDataContract { FirstName = "Jeanne", LastName = "Côté" },
                    Pharmacist = new HealthProfessionalDataContract { FirstName = "Paul", LastName = "Roy" },
                    Prescriber = new HealthProfessionalDataContract { FirstName = "Anne", LastName = "Lee" },
                    Establishment = new EstablishmentDataContract { Name = "Pharmacie" }
                };
                try
                {
                    Assert.True(dispenser.Connect("127.0.0.1:" + device.Port));
                    dispenser.FillRequest(fillRequest);

                    var acknowledged = sink.WaitFor(m => m.State == DispenserMessageState.MessageAccepted);
                    var message = XElement.Parse(request.Result);
                    Assert.Equal("Refill", message.Descendants("MessageType").Single().Value);
                    Assert.Equal("00001234", message.Descendants("ScriptNumber").Single().Value);
                    Assert.Equal("Côté, Jeanne", message.Descendants("PatientName").Single().Value);
                    Assert.Equal("3", message.Descendants("FillPriorityIndicator").Single().Value);
                    Assert.Equal(service.UniqueId.ToString("N"), acknowledged.Identifier);
                    Assert.Equal(DeviceType.ScriptPro, acknowledged.DeviceType);
                }
                finally
                {
                    dispenser.Disconnect();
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

        /// <summary>
        /// Disconnect and connect again at once, while the first link's listener thread waits out
        /// its pass: that thread ends, and the new link stays open (no reconnect closes it).
        /// </summary>
        [Theory]
        [InlineData("Parata")]
        [InlineData("ScriptPro")]
        public void ConnectAgainAfterDisconnect_TheNewLinkStaysOpen(string dispenser)
        {
            Action<int> connect;
            Action disconnect;
            if (dispenser == "Parata")
            {
                var parata = new ParataMessenger();
                connect = port => parata.Connect("127.0.0.1", port);
                disconnect = parata.Disconnect;
            }
            else
            {
                var scriptPro = new ScriptProMessenger();
                connect = port => scriptPro.Connect("127.0.0.1", port);
                disconnect = scriptPro.Disconnect;
            }

            using (var device = new LoopbackDevice())
            {
                try
                {
                    connect(device.Port);
                    // Gives the listener thread time to start its first pass.
                    Thread.Sleep(200);
                    disconnect();
                    connect(device.Port);
                    using (device.Accept())
                    using (var second = device.Accept())
                    {
                        // Readable means the messenger closed the link (it sends nothing here).
                        Assert.False(second.Client.Poll(2000000, SelectMode.SelectRead));
                    }
                }
                finally
                {
                    disconnect();
                }
            }
        }

        /// <summary>
        /// A send after the device went away (the link closed, nothing listening any more): each
        /// reconnect is refused, the three retries are made and the failure is a
        /// DispenserException.
        /// </summary>
        [Theory]
        [InlineData("Parata")]
        [InlineData("ScriptPro")]
        [InlineData("FastFill")]
        [InlineData("KirbyLester")]
        public void SendToAGoneDevice_IsRetriedThenReportedAsDispenserException(string dispenser)
        {
            Action<int> connect;
            Action disconnect;
            Action send;
            var messageId = Guid.NewGuid();
            switch (dispenser)
            {
                case "Parata":
                    var parata = new ParataMessenger();
                    connect = port => parata.Connect("127.0.0.1", port);
                    disconnect = parata.Disconnect;
                    send = () => parata.Send(messageId, DispenserMessageType.FillRequest, "<ParataRds_Msg />");
                    break;
                case "ScriptPro":
                    var scriptPro = new ScriptProMessenger();
                    connect = port => scriptPro.Connect("127.0.0.1", port);
                    disconnect = scriptPro.Disconnect;
                    send = () => scriptPro.Send(messageId, DispenserMessageType.FillRequest, "<Message />");
                    break;
                case "FastFill":
                    var fastFill = new FastFillMessenger();
                    connect = port => fastFill.Connect("127.0.0.1", port);
                    disconnect = fastFill.Disconnect;
                    send = () => fastFill.Send(messageId, DispenserMessageType.FillRequest, "\u0002RX|\u0003");
                    break;
                default:
                    var kirbyLester = new KirbyLesterKLSRMessenger();
                    connect = port => kirbyLester.Connect("127.0.0.1", port);
                    disconnect = kirbyLester.Disconnect;
                    send = () => kirbyLester.Send(messageId, DispenserMessageType.FillRequest, "\u0002P|\u0003");
                    break;
            }

            using (var device = new LoopbackDevice())
            {
                connect(device.Port);
                disconnect();
            }

            Assert.Throws<DispenserException>(send);
        }
    }
}
