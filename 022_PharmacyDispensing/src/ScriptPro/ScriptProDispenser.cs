/*
 * Adapts the dispenser interface to a ScriptPro messenger. Connect splits a "host:port" string and
 * opens the messenger. FillRequest builds the fill XML and sends it under the prescription's
 * unique id. The Sent notification carries that id as its identifier. Handlers and callbacks go
 * straight to the messenger, so they can be set before or after Connect.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.Dispensing.ScriptPro.Builder;
using Pharmacy.Dispensing.ScriptPro.Constants;
using System;
using Ach = Infrastructure.DataContract.Enum;

namespace Pharmacy.Dispensing.ScriptPro
{
    public class ScriptProDispenser : IScriptProDispenser
    {
        private readonly Lazy<IScriptProMessenger> _messenger;

        public String Url { get; private set; }

        public IScriptProMessenger Messenger { get { return _messenger.Value; } }

        public DeviceDataContract Device { get; set; }

        public ScriptProDispenser(Func<IScriptProMessenger> messengerFactory)
        {
            // The factory runs on the first use of Messenger, whichever method touches it first,
            // and that instance is reused afterwards.
            _messenger = new Lazy<IScriptProMessenger>(messengerFactory);
        }

        public Boolean Connect(String serverUrl)
        {
            Url = serverUrl;
            Int32 portNumber;
            String server;

            // Without exactly one colon the messenger is never asked to connect and false is
            // returned. A non-numeric port still returns true, with port 0.
            if (LoadServerPort(out server, out portNumber))
            {
                Messenger.Connect(server, portNumber);
                return true;
            }
            return false;
        }

        public void Disconnect()
        {
            Messenger.Disconnect();
        }

        public void SetExceptionHandler(Action<Exception> handler)
        {
            Messenger.SetExceptionHandler(handler);
        }

        public void SetDispenserMessageCallback(Action<DispenserMessageDataContract> callback)
        {
            Messenger.SetDispenserMessageCallback(callback);
        }

        public void RetrieveDispenserProducts()
        {
            // ScriptPro Dispenser does not have a message to ask for an updated list of products. Thus, this method will be a no-op.
        }

        public void FillRequest(FillRequestDataContract fillRequest)
        {
            // The same id goes to the builder and to Send, so the request content and the Sent
            // notification share it.
            var messageUid = fillRequest.PrescriptionService.UniqueId;
            var message = new ScriptProFillRequestBuilder().Build(messageUid, fillRequest);
            Messenger.Send(messageUid, Ach.DispenserMessageType.FillRequest, message);
        }

        private Boolean LoadServerPort(out String server, out Int32 port)
        {
            // Example: "host:5000" splits into two parts, giving server "host" and port 5000.
            // "host" alone or "a:b:c" gives false.
            var serverUrlParts = Url.Split(':');
            port = 0;
            server = serverUrlParts[0];
            if (serverUrlParts.Length == 2)
            {
                Int32.TryParse(serverUrlParts[1], out port);
                return true;
            }
            return false;
        }
    }
}
