/*
 * Drives a Parata dispenser through one messenger that the injected factory creates lazily, the
 * first time Messenger is read, so constructing the dispenser opens nothing. Connect stores the
 * URL, splits it into server and port, and opens the messenger. The other members pass handlers,
 * disconnection and built requests to that same messenger, each request sent with a message id and
 * a message type.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Dispensing.Parata.Builders;
using System;

namespace Pharmacy.Dispensing.Parata
{
    public class ParataDispenser : IParataDispenser
    {
        private readonly Lazy<IParataMessenger> _messenger;

        public string Url { get; private set; }

        public IParataMessenger Messenger
        {
            get { return _messenger.Value; }
        }

        public DeviceDataContract Device { get; set; }

        public ParataDispenser(Func<IParataMessenger> messengerFactory)
        {
            _messenger = new Lazy<IParataMessenger>(messengerFactory);
        }

        public bool Connect(string serverUrl)
        {
            Url = serverUrl;
            int port;
            string server;
            // Url is assigned before parsing, so it keeps the given value even when false is
            // returned.
            if (LoadServerPort(out server, out port))
            {
                Messenger.Connect(server, port);
                return true;
            }
            else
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
            // Builder and Send receive the same fresh id for each inventory request.
            Guid messageId = Guid.NewGuid();
            var message = new NdcListRequestBuilder().Build(messageId);
            Messenger.Send(messageId, DispenserMessageType.RequestInventory, message);
        }

        public void FillRequest(FillRequestDataContract fillRequest)
        {
            // The message id is the prescription service's UniqueId, so sending the same service
            // again reuses that id.
            var messageId = fillRequest.PrescriptionService.UniqueId;
            var message = new FillRequestBuilder().Build(messageId, fillRequest);
            Messenger.Send(messageId, DispenserMessageType.FillRequest, message);
        }

        private bool LoadServerPort(out string server, out int port)
        {
            var split = Url.Split(':');
            port = 0;
            server = split[0];
            if (split.Length == 2)
            {
                int.TryParse(split[1], out port);
                return true;
            }
            else
                return false;
        }
    }
}
