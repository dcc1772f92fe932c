/*
 * Adapts the generic dispenser calls to a FastFill messenger. Connect splits the configured URL
 * into host and port and opens the messenger. FillRequest chooses the legacy or standard layout
 * from the device's file-type setting, builds the text with FastFillFillRequestBuilder and sends
 * it under the prescription service's unique id. The messenger comes from the factory lazily, so
 * it is created on the first call that touches Messenger, and the handler and callback setters
 * pass straight through to it.
 */
using System;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.Dispensing.FastFill.Builders;
using Infrastructure.DataContract.CDM.Enum;

namespace Pharmacy.Dispensing.FastFill
{
    public class FastFillDispenser : IFastFillDispenser, IDispenser
    {
        #region Constructors

        /// <summary>
        /// A Lazy&lt;T&gt; built from a factory runs it at most once, thread-safely, and reuses the
        /// result.
        /// </summary>
        public FastFillDispenser(Func<IFastFillMessenger> messengerFactory)
        {
            _messenger = new Lazy<IFastFillMessenger>(messengerFactory);
        }

        #endregion

        #region Public Properties

        public string Url { get; private set; }

        public IFastFillMessenger Messenger
        {
            get { return _messenger.Value; }
        }
        public DeviceDataContract Device{ get; set; }

        #endregion

        #region Private Properties

        private readonly Lazy<IFastFillMessenger> _messenger;

        #endregion

        #region Public Methods

        public bool Connect(string serverUrl)
        {
            Url = serverUrl;
            int port;
            string server;
            // Only a URL with exactly one colon connects, e.g. "host:9100" opens port 9100. "host"
            // or "a:b:c" returns false without touching the messenger.
            if (LoadServerPort(out server, out port))
            {
                Messenger.Connect(server, port);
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
            int deviceFileType;
            // With no device, no configurations or no FileType parameter, the type stays 0.
            // Otherwise the first FileType value is parsed as a DeviceFileType name or number, and
            // Enum.Parse throws on text it does not recognise.
            if (Device == null || Device.DeviceConfigurations == null || !Device.DeviceConfigurations.Any(i => i.DeviceParameter != null && i.DeviceParameter.Property == Infrastructure.DataContract.Enum.DeviceParameterProperty.FileType))
            {
                deviceFileType = 0;
            }
            else
            {
                deviceFileType = (int)Enum.Parse(typeof(DeviceFileType), Device.DeviceConfigurations.First(i => i.DeviceParameter != null && i.DeviceParameter.Property == Infrastructure.DataContract.Enum.DeviceParameterProperty.FileType).Value);
            }

            Guid messageUid = fillRequest.PrescriptionService.UniqueId;
            var message = string.Empty;
            // Only Legacy selects the fixed-width layout; every other file type gets the standard
            // layout.
            if (deviceFileType == (int)DeviceFileType.Legacy)
            {
                message = new FastFillFillRequestBuilder().BuildLegacyFile(fillRequest);
            }
            else
            {
                message = new FastFillFillRequestBuilder().BuildStandardFile(fillRequest);
            }
            Messenger.Send(messageUid, Infrastructure.DataContract.Enum.DispenserMessageType.FillRequest,message);
        }

        #endregion

        #region Private Methods

        private bool LoadServerPort(out string server, out int port)
        {
            string[] splited = Url.Split(':');
            port = 0;

            server = splited[0];
            if (splited.Length == 2)
            {
                int.TryParse(splited[1], out port);
                return true;
            }
            return false;
        }

        public void RetrieveDispenserProducts()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
