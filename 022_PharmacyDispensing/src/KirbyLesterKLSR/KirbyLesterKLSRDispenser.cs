/*
 * Implements the dispenser on top of a messenger. Connect stores a host:port URL, splits it and
 * opens the messenger's connection. FillRequest builds the delimited fill message and passes it to
 * the messenger with the prescription service id. The handler setters pass straight through to the
 * messenger. Product retrieval is not supported.
 */
namespace Pharmacy.Dispensing.KirbyLesterKLSR
{
    using System;
    using Infrastructure.DataContract.CDM;
    using Pharmacy.DataContract.Dispenser;

    public class KirbyLesterKLSRDispenser : IKirbyLesterKLSRDispenser
    {
        /// <summary>
        /// Lazy, so the factory runs once, on first access to Messenger, and every call on this
        /// dispenser shares that one instance.
        /// </summary>
        private readonly Lazy<IKirbyLesterKLSRMessenger> _messenger;

        public string Url { get; private set; }

        public IKirbyLesterKLSRMessenger Messenger => _messenger.Value;

        public DeviceDataContract Device { get; set; }

        public KirbyLesterKLSRDispenser(Func<IKirbyLesterKLSRMessenger> messengerFactory)
        {
            _messenger = new Lazy<IKirbyLesterKLSRMessenger>(messengerFactory);
        }

        /// <summary>
        /// Stores the URL even on failure. The result is false, without touching the messenger,
        /// unless the URL splits into exactly two colon-separated parts; "host:9100" connects to
        /// host on port 9100, while "host" alone returns false.
        /// </summary>
        public bool Connect(string serverUrl)
        {
            Url = serverUrl;
            if (LoadServerPort(out var serverIp, out var serverPort))
            {
                Messenger.Connect(serverIp, serverPort);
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

        public void FillRequest(FillRequestDataContract fillRequest)
        {
            // The prescription service id becomes the message id, so the Sent, Ack and Nak records
            // for this request all carry it.
            Guid messageUniqueId = fillRequest.PrescriptionService.UniqueId;
            string message = new Builders.KirbyLesterKLSRFillRequestBuilder().Build(messageUniqueId, fillRequest);
            Messenger.Send(messageUniqueId, Infrastructure.DataContract.Enum.DispenserMessageType.FillRequest, message);
        }

        /// <summary>
        /// Reads Url, so Connect must set it first.
        /// </summary>
        private bool LoadServerPort(out string server, out int port)
        {
            string[] urlSplit = Url.Split(':');
            port = 0;
            server = urlSplit[0];
            if (urlSplit.Length == 2)
            {
                int.TryParse(urlSplit[1], out port);
                return true;
            }
            return false;
        }

        public void RetrieveDispenserProducts()
        {
            throw new NotSupportedException();
        }
    }
}
