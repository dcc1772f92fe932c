/*
 * Runs a workstation agent that takes dispensing work from notification channels and passes it to
 * dispenser devices. Initialize reads the queue delay, starts the background queue thread,
 * connects the notification client, connects devices and then subscribes four request channels,
 * each scoped by the tenant, establishment and workstation held in Credential. Terminate undoes
 * this in reverse. A fill request becomes its own thread, which gathers prescription, patient,
 * professional, establishment and product data and calls the matching IDispenser kept in the
 * lock-guarded Dispensers dictionary. File-based requests go through messengers created by
 * Adapter, and results and errors are sent as dispenser messages to the prescription service
 * client through ReceiveDispenserMessage.
 */
namespace Pharmacy.DispenserAgent
{
    using Unity;
    using Unity.Resolution;
    using Pharmacy.DataContract.Dispenser;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Printing.Data;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.Dispensing;
    using Pharmacy.Dispensing.Base;
    using Pharmacy.Dispensing.Parata;
    using Pharmacy.Dispensing.Pacmed;
    using Pharmacy.Dispensing.SynMed;
    using Infrastructure.Client;
    using Infrastructure.Client.Notification;
    using Infrastructure.Client.Notification.Argument;
    using Infrastructure.Common;
    using Infrastructure.Common.Collection;
    using Infrastructure.Common.Log;
    using Infrastructure.Common.Converter;
    using Infrastructure.Common.Helpers;
    using Infrastructure.Common.Security;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.CDM.Enum;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Data;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Error;
    using Infrastructure.DataContract.Interface;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;
    using Infrastructure.Proxy;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using Infrastructure.SignalRClient;

    public partial class DispenserJobManager
    {
        #region Protected Fiels

        /// <summary>
        /// Live dispenser connections keyed by device UniqueId. ConnectToDevice adds to it under
        /// _dispensersLock. A device that failed to connect has no entry, so callers test
        /// ContainsKey to see whether a connection exists. Terminate sets it to null.
        /// </summary>
        protected Dictionary<Guid, IDispenser> Dispensers;

        #endregion

        #region Private Fields

        /// <summary>
        /// Static initializers run in textual order, so this id must stay above keepAliveChannel,
        /// which formats it into the channel name.
        /// </summary>
        private static Guid KeepAliveuniqueId = Guid.NewGuid();
        /// <summary>
        /// One health-check channel per process. The constant it formats is a compile-time value,
        /// so its later declaration does not matter here.
        /// </summary>
        private static string keepAliveChannel = String.Format(DispenserHealthCheckChannel, KeepAliveuniqueId);

        /// <summary>
        /// Pending fill requests that wait for staggered dispatch by ProcessDispenserQueue.
        /// Initialize replaces the list while holding _dispenserProcessQueueLock.
        /// </summary>
        private ConcurrentList<FillRequestParamDataContract> _dispenserQueue;
        /// <summary>
        /// Held by the queue thread for a whole drain pass and by Initialize while it swaps the
        /// list, so a drain never runs against a list being replaced.
        /// </summary>
        private readonly object _dispenserProcessQueueLock = new object();
        /// <summary>
        /// Serializes the Contains-then-Add step in ReceiveDeviceFillRequest, so two notifications
        /// carrying an equal request cannot both enqueue it.
        /// </summary>
        private readonly object _dispenserAddQueueLock = new object();
        private readonly object _dispensersLock = new object();
        /// <summary>
        /// Loop flag for ProcessDispenserQueue. Terminate sets it and then signals
        /// _waitForNewProcessTask so the loop notices without waiting out its 15 second timeout.
        /// </summary>
        private bool _terminateThread;
        private Thread _thread;
        private const int _defaultDispenserQueueDelay = 50;
        /// <summary>
        /// Milliseconds the queue thread sleeps after starting each queued fill. Initialize can
        /// override it from the DispenserQueueDelay app setting. A value of 0 or below makes
        /// ReceiveDeviceFillRequest skip the queue entirely.
        /// </summary>
        private int _dispenserQueueDelay = _defaultDispenserQueueDelay;

        private IDispenserAdapter _adapter;
        private INotificationClient _notificationClient;
        private IApplicationLogger _applicationLogger;

        /// <summary>
        /// Auto-reset signal that wakes the queue thread when an item is enqueued or on shutdown.
        /// Each Set releases a single wait and then clears.
        /// </summary>
        private AutoResetEvent _waitForNewProcessTask = new AutoResetEvent(false);

        #endregion

        #region Constructor

        public DispenserJobManager()
        {
            // Only the logger is resolved at construction. Adapter and NotificationClient resolve
            // lazily on first use.
            _applicationLogger = GlobalContainer.Unity.Resolve<IApplicationLogger>();
        }

        #endregion

        #region Public Properties

        public Credentials Credential { get; set; }

        public IUserContext UserContext { get; set; }

        #endregion

        #region Channels

        /// <summary>
        /// Instance subscription for the static keep-alive channel. StartNotificationClient
        /// subscribes it and Terminate unsubscribes the same channel.
        /// </summary>
        private SubscribeArguments keepAliveArguments = new SubscribeArguments(keepAliveChannel, ReceiveHealthCheck);

        private const string DispenserHealthCheckChannel = "/DispenserHealthCheck/{0}";


        public void PingNotificationServeur()
        {
            // Sends the ping only when the client reports it is connected and is a
            // SignalRClientBase. With any other client type this method only logs.
            MessageLogger.Send("Sending healthcheck notification.");
            if (NotificationClient.IsConnected)
            {
                // Produces the same string as keepAliveChannel, so the ping goes to the channel
                // this process subscribed for health checks.
                var channel = String.Format(DispenserHealthCheckChannel, KeepAliveuniqueId);
                if (NotificationClient is SignalRClientBase)
                {
                    (NotificationClient as SignalRClientBase).Ping(channel, null);
                }
            }
        }

        public string WorkOrderStatusRequestChannel
        {
            get
            {
                // Without credentials there is no tenant scope, so the channel is null. Terminate
                // skips unsubscribing when Credential is null.
                if (Credential != null)
                {
                    const string workOrderStatusRequestChannel = "/{0}/Dispensing/GetWorkOrderStatus/{1}/{2}";
                    // Example: tenant T, establishment E and workstation W give
                    // "/T/Dispensing/GetWorkOrderStatus/E/W".
                    return String.Format(workOrderStatusRequestChannel, Credential.TenantId, Credential.EstablishmentUniqueId, Credential.WorkstationUid);
                }
                return null;
            }
        }

        protected void SubscribeToWorkOrderStatusRequestChannel()
        {
            // Notifications are handed to ProcessGetWorkOrderStatusRequest. A false result becomes
            // an exception that Initialize does not catch, so it reaches Initialize's caller.
            var subscribeResult = NotificationClient.Subscribe(new SubscribeArguments<DispenserStatusInputDataContract>(WorkOrderStatusRequestChannel,
                ProcessGetWorkOrderStatusRequest));

            if (!subscribeResult)
                throw new Exception(String.Format("Could not subscribe to Work Order Status request channel '{0}'.", WorkOrderStatusRequestChannel));
        }

        private void ProcessGetWorkOrderStatusRequest(DispenserStatusInputDataContract request)
        {
            // Gives each request its own thread, so file checks on slow or network paths do not
            // hold up the notification client's callback.
            var t = new Thread(() => DoProcessGetWorkOrderStatusRequest(request));
            t.Start();
        }

        protected void DoProcessGetWorkOrderStatusRequest(DispenserStatusInputDataContract request)
        {
            try
            {
                // The request id is later used as the result message Identifier, so an empty id is
                // rejected before any device lookup.
                if (request.UniqueId == Guid.Empty)
                {
                    throw new InvalidOperationException("GetWorkOrderStatus message Uid is not specified.");
                }

                if (request.Device == null || request.Device.UniqueId == Guid.Empty)
                {
                    throw new InvalidOperationException("Device is not specified.");
                }

                // ReadDevice returns whatever the CDM service holds for the id. A null result
                // means the device is unknown.
                var device = ReadDevice(request.Device);
                if (device == null)
                {
                    throw new InvalidOperationException(String.Format("Device {0} not found.", request.Device.UniqueId));
                }
                // Refuses devices assigned to another workstation, since the configured output
                // paths are resolved on this machine. This check needs Credential to be set.
                if (device.Workstation.UniqueId != Credential.WorkstationUid)
                {
                    throw new InvalidOperationException(String.Format("Device {0} not managed by a workstation.", device.UniqueId));
                }

                // Single throws when UrsLocation is absent or appears twice. That exception is
                // caught below and reported as a GetWorkOrderStatusResults error.
                var outputConfiguration = device.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.UrsLocation).Value;
                // The credential entries are optional, so both may be null. In that case
                // FileExists falls back to a plain local check.
                var networkPathUser = device.DeviceConfigurations.SingleOrDefault(c => c.DeviceParameter.Property == DeviceParameterProperty.NetworkPathUser)?.ActualValue();
                var networkPathPassword = device.DeviceConfigurations.SingleOrDefault(c => c.DeviceParameter.Property == DeviceParameterProperty.NetworkPathPassword)?.ActualValue();
                // The stored password is encrypted and is decrypted only when present. An empty
                // value stays as it is and disables credentialed access.
                if (!String.IsNullOrEmpty(networkPathPassword))
                {
                    networkPathPassword = StrongPasswordEncrypter.Decrypt(networkPathPassword);
                }

                var result = new DispenserStatusResultsDataContract()
                {
                    TargetId = request.RequestorId,
                    Items = new List<DispenserStatusResultDataContract>()
                };
                // Evaluated once before the loop. For an unsupported device type it throws before
                // any file is checked.
                var extension = GetFileExtension(device);
                foreach (var workOrderNumber in request.WorkOrderNumbers)
                {
                    // Example: work order 1234 on a SynMed device looks for "1234.dat".
                    var fileName = $"{workOrderNumber}.{extension}";
                    // Without a configured folder, or with the EmptyValue placeholder, no work
                    // order can match, so the result stays empty.
                    if (!String.IsNullOrEmpty(outputConfiguration) && outputConfiguration != DeviceConfigurationDataContract.EmptyValue)
                    {
                        var filePath = Path.Combine(outputConfiguration, fileName);
                        // The containment check keeps a work order number containing ".." or a
                        // rooted path from probing files outside the configured folder.
                        if (IsPathInFolder(outputConfiguration, filePath) && FileExists(filePath, networkPathUser, networkPathPassword))
                        {
                            result.Items.Add(new DispenserStatusResultDataContract()
                            {
                                WorkOrderNumber = workOrderNumber,
                                WorkOrderStatus = OutputStatus.OutputFileExists
                            });
                        }
                    }
                }

                // A status message is sent only when at least one output file was found. If none
                // exist, the requester gets no reply.
                if (result.Items.Count > 0)
                {
                    ReceiveDispenserMessage(new DispenserMessageDataContract
                    {
                        DeviceType = request.DeviceType,
                        Identifier = request.UniqueId.ToString(),
                        Type = DispenserMessageType.GetWorkOrderStatusResults,
                        State = DispenserMessageState.Completed,
                        EventObject = result
                    });
                }
            }
            catch (Exception exception)
            {
                // No message id is available here, so a fresh 32-digit hex Guid without hyphens
                // identifies the error report.
                ReportError(Guid.NewGuid().ToString("N"), exception.Message, DispenserMessageType.GetWorkOrderStatusResults, request.DeviceType);
                ManageException(exception);
            }
        }

        private string GetFileExtension(DeviceDataContract device)
        {
            switch (device.Type)
            {
                case DeviceType.Pacmed:
                    // Pacmed uses "xml" when GetFileType returns the enum default, and "dat" for
                    // any other file type.
                    return device.GetFileType() == default(DeviceFileType) ? "xml" : "dat";
                case DeviceType.SynMed:
                    return "dat";
                default:
                    // Only Pacmed and SynMed write status files. Any other type throws, and the
                    // caller reports that as an error.
                    throw new NotSupportedException("deviceType");
            }
        }

        private bool FileExists(string filePath, string networkPathUser, string networkPathPassword)
        {
            // Credentialed access is used only when both the user and the password are non-empty
            // and FileHelper treats the path as a network path. Otherwise the process's own
            // identity checks the file.
            if (!String.IsNullOrEmpty(networkPathUser) && !String.IsNullOrEmpty(networkPathPassword) && FileHelper.IsNetworkPath(filePath))
            {
                return FileHelper.ExistsWithCredentials(filePath, networkPathUser, networkPathPassword);
            }
            return System.IO.File.Exists(filePath);
        }

        public string DispenserFillRequestChannel
        {
            get
            {
                // Same tenant, establishment and workstation scoping as the other request
                // channels. The result is null when there are no credentials.
                if (Credential != null)
                {
                    const string deviceChannelFillRequest = "/{0}/Dispensing/FillRequest/{1}/{2}";
                    return String.Format(deviceChannelFillRequest, Credential.TenantId, Credential.EstablishmentUniqueId, Credential.WorkstationUid);
                }
                return null;
            }
        }

        private string GetDispenserConfiguration(DeviceDataContract device)
        {
            // Only these four types connect over the network. For other types this returns null,
            // and that null is the value passed to Connect and compared with an existing
            // dispenser's Url.
            if (device.Type != DeviceType.Parata &&
                            device.Type != DeviceType.FastFill &&
                            device.Type != DeviceType.ScriptPro &&
                            device.Type != DeviceType.KirbyLesterKLSR)
            {
                return null;
            }

            // Example: ServerAddress "srv" and PortNumber "9000" give "srv:9000". Single throws if
            // either entry is missing or duplicated, and ConnectToDevice catches it.
            return device.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.ServerAddress).Value +
                            ":" +
                            device.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.PortNumber).Value;
        }

        protected void ConnectToDevice(DeviceDataContract device)
        {
            // The lock covers the whole check, disconnect and create sequence, so concurrent fill
            // threads for one device cannot create two connections.
            lock (_dispensersLock)
            try
            {
                // A dispenser whose stored Url no longer matches the device configuration is
                // dropped, so a changed address or port takes effect on the next request.
                if (Dispensers.ContainsKey(device.UniqueId) &&
                    Dispensers[device.UniqueId].Url != GetDispenserConfiguration(device))
                {
                    DisconnectFromDispenserDevice(device);
                }

                if (!Dispensers.ContainsKey(device.UniqueId))
                {
                    // The adapter maps the device type to an implementation. Null means the type
                    // has no implementation.
                    var dispenser = Adapter.Create(device.Type);
                    if (dispenser == null)
                    {
                        throw new Exception("Unknown dispenser type.");
                    }

                    // Callbacks are wired before Connect so that errors and messages raised during
                    // connection are already routed to this manager.
                    dispenser.SetExceptionHandler(ex => ManageException(ex));
                    dispenser.SetDispenserMessageCallback(ReceiveDispenserMessage);
                    dispenser.Device = device;
                    // The dispenser is stored only after a successful Connect. A failed attempt
                    // leaves no entry, so the next request tries again.
                    if (dispenser.Connect(GetDispenserConfiguration(device)))
                    {
                        Dispensers[device.UniqueId] = dispenser;
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors are logged and not rethrown. Callers learn the outcome from
                // Dispensers.ContainsKey.
                ManageException(exception);
            }
        }

        private void ManageException(Exception exception)
        {
            // MessageLogger gets the text, and the application logger gets the full exception
            // under Dispenser_GeneralException.
            MessageLogger.Send("DispenserJobManager Exception : " + exception.Message);
            // An exception that was created but never thrown, like the one built in
            // StartDispenserQueueProcess, has no stack trace, so only its message is logged.
            if (!String.IsNullOrEmpty(exception.StackTrace))
            {
                MessageLogger.Send(exception.StackTrace);
            }

            _applicationLogger.LogError(exception, ErrorCode.Dispenser_GeneralException, UserContext);
        }

        private void DisconnectAllParataDispensers()
        {
            // Null means dispensers were already disconnected, which lets Terminate call this more
            // than once.
            if (Dispensers == null) return;

            // Disconnects every entry regardless of device type. DisconnectDispenser contains each
            // failure, so one failing device does not stop the others.
            foreach (var subscription in Dispensers)
            {
                DisconnectDispenser(subscription.Value);
            }

            Dispensers.Clear();
            // Nulling the dictionary makes a later call return early. Code that reads Dispensers
            // after Terminate would find it null.
            Dispensers = null;
        }

        protected void DisconnectDispenser(IDispenser dispenser)
        {
            try
            {
                dispenser.Disconnect();
            }
            catch (Exception exception)
            {
                ManageException(exception);
            }
        }

        protected void DisconnectFromDispenserDevice(DeviceDataContract device)
        {
            try
            {
                // Removes the entry only after Disconnect returns. If Disconnect throws, the entry
                // stays and the error is logged.
                if (Dispensers.ContainsKey(device.UniqueId))
                {
                    Dispensers[device.UniqueId].Disconnect();
                    Dispensers.Remove(device.UniqueId);
                }
            }
            catch (Exception exception)
            {
                ManageException(exception);
            }
        }

        protected void RetrieveDispenserDeviceInventory(DeviceDataContract device)
        {
            try
            {
                // Only devices assigned to this workstation are queried.
                if (device.Workstation.UniqueId != Credential.WorkstationUid)
                {
                    throw new InvalidOperationException(String.Format("Device {0} not managed by a workstation.", device.UniqueId));
                }
                // Connects or reuses the connection first. The inventory call is made only if a
                // connection entry exists afterwards.
                ConnectToDevice(device);
                if (Dispensers.ContainsKey(device.UniqueId))
                {
                    Dispensers[device.UniqueId].RetrieveDispenserProducts();
                }
            }
            catch (Exception exception)
            {
                ManageException(exception);
            }
        }

        protected void SubscribeToDispenserFillRequestChannel()
        {
            // Fill request notifications arrive in ReceiveDeviceFillRequest. A failed subscription
            // throws to Initialize's caller.
            var subscribeResult = NotificationClient.Subscribe(new SubscribeArguments<FillRequestParamDataContract>(DispenserFillRequestChannel,
                ReceiveDeviceFillRequest));

            if (!subscribeResult)
                throw new Exception(String.Format("Could not subscribe to agent fill request channel '{0}'.", DispenserFillRequestChannel));
        }

        private void StartDispenserQueueProcess()
        {
            // start thread for parata queue processing befor notification channel subscribing
            if (_thread == null)
            {
                _thread = new Thread(ProcessDispenserQueue);
                // The apartment state can be set only before Start, which is why it is set right
                // after construction.
                _thread.SetApartmentState(ApartmentState.STA);
            }
            else
            {
                ManageException(new Exception(string.Format("Thread for ProcessDispenserQueue already exist; isAlive: {0} threadState: {1}",
                    _thread.IsAlive, _thread.ThreadState)));
            }
            // Calling Start on a thread that is already running throws, so Start is skipped when
            // the thread is Running or blocked in WaitSleepJoin.
            var alreadyStarted = new[] { ThreadState.Running, ThreadState.WaitSleepJoin }.Contains(_thread.ThreadState);
            if (!alreadyStarted)
            {
                _thread.Start();
            }
            MessageLogger.Send("ProcessDispenserQueue started.");
        }

        private void ProcessDispenserQueue()
        {
            while (!_terminateThread)
            {
                // The lock is held for a whole drain pass. Initialize cannot swap _dispenserQueue
                // while items are being dispatched.
                lock (_dispenserProcessQueueLock)
                {
                    var param = _dispenserQueue.FirstOrDefault();
                    while (param != null)
                    {
                        try
                        {
                            var current = param;
                            // Copying to a local gives the lambda a fixed reference to this item,
                            // because param is reassigned below before the new thread may run.
                            var t = new Thread(() => this.DoDeviceFillRequest(current));
                            t.Start();
                            // Staggers dispatch. For example, three queued fills with the default
                            // 50 ms delay start about 50 ms apart, while each still runs on its
                            // own thread.
                            Thread.Sleep(_dispenserQueueDelay);
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                        finally
                        {
                            // The item is removed in finally, so it leaves the queue even if
                            // starting its thread threw. Items are taken in order from the front.
                            if (_dispenserQueue != null && _dispenserQueue.Contains(param))
                            {
                                _dispenserQueue.Remove(param);
                            }
                        }
                        param = _dispenserQueue.FirstOrDefault();
                    }
                }
                // Sleeps until an enqueue or Terminate sets the event, or at most 15 seconds, then
                // checks the flag and the queue again.
                _waitForNewProcessTask.WaitOne(15000);
            }
        }

        private void ReceiveDeviceFillRequest(FillRequestParamDataContract param)
        {
            // Only DeviceType.Parata requests are queued, and only while the delay is positive.
            // All other requests, including a null param, go straight to their own thread.
            if (_dispenserQueueDelay > 0
                && param != null
                && param.Dispenser != null
                && param.Dispenser.Type == DeviceType.Parata)
            {
                lock (_dispenserAddQueueLock)
                {
                    // An item the list already reports as contained is ignored, so a repeated
                    // notification for the same request is not dispatched twice.
                    if (!_dispenserQueue.Contains(param))
                    {
                        _dispenserQueue.Add(param);
                        // Wakes the queue thread at once instead of waiting for its 15 second
                        // timeout.
                        _waitForNewProcessTask.Set();
                    }
                }
            }
            else
            {
                var t = new Thread(() => DoDeviceFillRequest(param));
                t.Start();
            }
        }

        protected void DoDeviceFillRequest(FillRequestParamDataContract param)
        {
            // The prescription service id in "N" format identifies any FillStatus error reported
            // below.
            string rxId = param.PrescriptionServiceUniqueId.ToString("N");
            try
            {
                if (param.Dispenser == null)
                {
                    throw new InvalidOperationException("Device is not specified.");
                }

                // The request carries only a device reference, so the full configuration is read
                // from the CDM service before connecting.
                var device = ReadDevice(param.Dispenser.ToDataContractBase());
                if (device == null)
                {
                    throw new InvalidOperationException(String.Format("Device {0} not found.", param.Dispenser.UniqueId));
                }
                if (device.Workstation.UniqueId != Credential.WorkstationUid)
                {
                    throw new InvalidOperationException(String.Format("Device {0} not managed by a workstation.", device.UniqueId));
                }

                // get ready to connect to device
                ConnectToDevice(device);

                // ConnectToDevice swallows its own errors, so a connection is confirmed here by
                // checking for an entry in Dispensers.
                if (Dispensers.ContainsKey(device.UniqueId))
                {
                    IPrescriptionServiceSimpleClient prescriptionServiceClient = GlobalContainer.Unity.Resolve<IPrescriptionServiceSimpleClient>();
                    // FillInfosSection.All loads every section, which the later reads of
                    // PrescriptionSpecific, PrescriptionServiceSpecific and Common rely on.
                    var prescriptionService = prescriptionServiceClient.GetPrescriptionService(new GetPrescriptionServiceDataContract(param.PrescriptionServiceUniqueId, FillInfosSection.All));
                    if (prescriptionService == null)
                    {
                        throw new InvalidOperationException(String.Format("Prescription service '{0}' does not exist", param.PrescriptionServiceUniqueId));
                    }

                    // Example: a refill that is not the first service uses the first narcotic
                    // service of the prescription if the drug is narcotic or controlled, and
                    // otherwise the service with index 1. A first service is its own first
                    // service.
                    var firstPrescriptionService = prescriptionService.IsFirstService()
                        ? prescriptionService
                        : (prescriptionService.IsNarcoticOrControlled()
                            ? prescriptionServiceClient.GetFirstNarcoticPrescriptionService(prescriptionService.PrescriptionSpecific.UniqueId)
                            : prescriptionServiceClient.GetByServiceIndex(new GetByServiceIndexDataContract() { ServiceIndex = 1, RxUniqueId = prescriptionService.PrescriptionSpecific.UniqueId }));

                    // patient
                    var patientId = prescriptionService.PrescriptionSpecific.PatientUniqueId;
                    IPatientServiceSimpleClient patientServiceClient = GlobalContainer.Unity.Resolve<IPatientServiceSimpleClient>();
                    // The five profile sections are combined as flags so that a single call
                    // returns demographics, coverage, clinical data, dispensing options and
                    // images.
                    var patient = patientServiceClient.GetFullProfile(
                                    new PatientGetFullProfileRequest()
                                    {
                                        UniqueId = patientId,
                                        SectionToLoad =
                                        LoadProfileSection.Demographic |
                                        LoadProfileSection.Coverage |
                                        LoadProfileSection.ClinicalInformation |
                                        LoadProfileSection.DispensingOption |
                                        LoadProfileSection.Images
                                    });
                    if (patient == null)
                    {
                        throw new InvalidOperationException(String.Format("Patient '{0}' does not exist", prescriptionService.PrescriptionSpecific.PatientUniqueId));
                    }
                    // pharmacist
                    var pharmacistId = prescriptionService.PrescriptionServiceSpecific.PharmacistUniqueId;
                    IPharmacyCdmService pharmacyCdmService = GlobalContainer.Unity.Resolve<IPharmacyCdmService>();
                    // The pharmacist comes from the service-specific part of the prescription
                    // service. The prescriber below comes from its common part, and both use the
                    // same CDM read.
                    var pharmacist = pharmacyCdmService.ReadHealthProfessional(new Request<DataContractBase>(new DataContractBase(pharmacistId))).DataContract;
                    if (pharmacist == null)
                    {
                        throw new InvalidOperationException(String.Format("Pharmacist '{0}' does not exist", prescriptionService.PrescriptionServiceSpecific.PharmacistUniqueId));
                    }

                    // prescriber
                    var prescriberId = prescriptionService.Common.PrescriberUniqueId;
                    var prescriber = pharmacyCdmService.ReadHealthProfessional(new Request<DataContractBase>(new DataContractBase(prescriberId))).DataContract;
                    if (prescriber == null)
                    {
                        throw new InvalidOperationException(String.Format("Prescriber '{0}' does not exist", prescriptionService.Common.PrescriberUniqueId));
                    }

                    // establishment
                    var establishment = pharmacyCdmService.ReadEstablishment(new Request<DataContractBase>(new DataContractBase(Credential.EstablishmentUniqueId))).DataContract;
                    if (establishment == null)
                    {
                        throw new InvalidOperationException(String.Format("Establishment '{0}' does not exist", Credential.EstablishmentUniqueId));
                    }

                    var productUniqueId = prescriptionService.Common.ProductUniqueId;
                    // A missing product id becomes Guid.Empty through GetValueOrDefault. Product
                    // and warning codes are not null-checked and are passed on as returned.
                    var product = pharmacyCdmService.ReadProduct(new Request<DataContractBase>(new DataContractBase(productUniqueId.GetValueOrDefault()))).DataContract;
                    var productWarningcodes = pharmacyCdmService.ReadAllProductWarningCodes(new Request<Guid>(productUniqueId.GetValueOrDefault())).DataContract;

                    var culture = patient.GetCulture();
                    // The patient's culture sets the culture of the printable data, and times use
                    // the agent machine's local time zone.
                    var printablePrescriptionService = new PrintablePrescriptionServiceDataContract(prescriptionService, null, false, null, culture, TimeZoneInfo.Local);

                    // send to device
                    var dispenser = Dispensers[device.UniqueId];
                    dispenser.FillRequest(new FillRequestDataContract() { Patient = patient, PrescriptionService = prescriptionService, FirstPrescriptionService = firstPrescriptionService, Pharmacist = pharmacist, Prescriber = prescriber, Establishment = establishment, Product = product, ProductWarningCodes = productWarningcodes, PrintablePrescriptionService = printablePrescriptionService });
                }
                else
                {
                    throw new Exception(String.Format("Could not connect to dispenser '{0}'", device.Name));
                }
            }
            catch (Exception exception)
            {
                // If Dispenser is null, the device type falls back to the enum value 0.
                this.ReportError(rxId, exception.Message, DispenserMessageType.FillStatus, param.Dispenser?.Type ?? 0);
                ManageException(exception);
            }
        }

        #region Commons

        private EnumCanadaProvince FindProvince(DataContractBase provinceIdentifier)
        {
            // A null reference or an empty id returns None without a lookup.
            if (provinceIdentifier == null || provinceIdentifier.UniqueId == Guid.Empty)
            {
                return EnumCanadaProvince.None;
            }

            // Matches by UniqueId in the hardcoded province list. An unknown id or an entry
            // without a Province value gives None.
            var province = HardcodedCollections.Provinces.FirstOrDefault(p => p.UniqueId == provinceIdentifier.UniqueId);

            if (province?.Province != null)
            {
                return province.Province.Value;
            }

            return EnumCanadaProvince.None;
        }

        #endregion

        public string PacmedRequestChannel
        {
            get
            {
                if (Credential != null)
                {
                    const string pacmedRequestChannel = "/{0}/Dispensing/SendToPacmed/{1}/{2}";
                    // Example: tenant T, establishment E and workstation W give
                    // "/T/Dispensing/SendToPacmed/E/W".
                    return String.Format(pacmedRequestChannel, Credential.TenantId, Credential.EstablishmentUniqueId, Credential.WorkstationUid);
                }
                return null;
            }
        }

        protected void SubscribeToPacmedRequestChannel()
        {
            var subscribeResult = NotificationClient.Subscribe(new SubscribeArguments<PacmedRequestDataContract>(PacmedRequestChannel,
                ProcessPacmedRequest));

            if (!subscribeResult)
                throw new Exception(String.Format("Could not subscribe to pacmed request channel '{0}'.", PacmedRequestChannel));
        }

        private void ProcessPacmedRequest(PacmedRequestDataContract request)
        {
            // Each request runs on its own thread, so file and FTP output does not block the
            // notification callback.
            var t = new Thread(() => this.DoProcessPacmedRequest(request));
            t.Start();
        }

        protected void DoProcessPacmedRequest(PacmedRequestDataContract request)
        {
            try
            {
                // Checks run from the request itself to the device and then to workstation
                // ownership. The first one that fails is reported as a Pacmed ReportError.
                if (request.UniqueId == Guid.Empty)
                {
                    throw new InvalidOperationException("Pacmed message Uid is not specified.");
                }

                if (String.IsNullOrEmpty(request.Message))
                {
                    throw new InvalidOperationException("Pacmed message is missing.");
                }

                if (String.IsNullOrEmpty(request.WorkOrderNumber))
                {
                    throw new InvalidOperationException("Pacmed file name is missing.");
                }

                if (request.Device == null || request.Device.UniqueId == Guid.Empty)
                {
                    throw new InvalidOperationException("Device is not specified.");
                }

                var device = ReadDevice(request.Device);
                if (device == null)
                {
                    throw new InvalidOperationException(String.Format("Device {0} not found.", request.Device.UniqueId));
                }

                if (device.Type != DeviceType.Pacmed)
                {
                    throw new InvalidOperationException(String.Format("Device {0} is not a PacMed device.", device.UniqueId));
                }

                if (device.Workstation.UniqueId != Credential.WorkstationUid)
                {
                    throw new InvalidOperationException(String.Format("Device {0} not managed by a workstation.", device.UniqueId));
                }

                // DispenserFolderPath and CopyFolderPath are required, since Single throws if
                // either is absent. The network credentials are optional.
                var outputConfiguration = device.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.DispenserFolderPath).Value;
                // A SourceIdentifier sends output into a subfolder of the configured folder, which
                // is created if needed. It is ignored when no folder is configured.
                if (!String.IsNullOrEmpty(request.SourceIdentifier) && !String.IsNullOrEmpty(outputConfiguration) && outputConfiguration != DeviceConfigurationDataContract.EmptyValue)
                {
                    outputConfiguration = GetSubFolderPath(outputConfiguration, request.SourceIdentifier);
                }

                var outputConstant = device.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.CopyFolderPath).Value;
                var deviceFileType = device.GetFileType();
                var networkPathUser = device.DeviceConfigurations.SingleOrDefault(c => c.DeviceParameter.Property == DeviceParameterProperty.NetworkPathUser)?.ActualValue();
                var networkPathPassword = device.DeviceConfigurations.SingleOrDefault(c => c.DeviceParameter.Property == DeviceParameterProperty.NetworkPathPassword)?.ActualValue();
                if (!String.IsNullOrEmpty(networkPathPassword))
                {
                    networkPathPassword = StrongPasswordEncrypter.Decrypt(networkPathPassword);
                }
                var outputFileParamsDataContract = GetDispenserOutputFileParam(device.DeviceConfigurations);
                // Only an explicit Legacy file type chooses the legacy messenger. A null file type
                // or any other value uses IPacmedMessenger.
                if (deviceFileType.HasValue && deviceFileType.Value == DeviceFileType.Legacy)
                {
                    // Each request gets a new messenger, and its callbacks are set before Send so
                    // that errors and status messages raised during sending are routed here.
                    IPacmedLegacyMessenger pacmedMessenger = Adapter.CreateMessenger<IPacmedLegacyMessenger>();
                    pacmedMessenger.SetExceptionHandler(ex => ManageException(ex));
                    pacmedMessenger.SetDispenserMessageCallback(ReceiveDispenserMessage);
                    pacmedMessenger.Send(outputConfiguration, outputConstant, outputFileParamsDataContract, request, networkPathUser, networkPathPassword);
                }
                else
                {
                    IPacmedMessenger pacmedMessenger = Adapter.CreateMessenger<IPacmedMessenger>();
                    pacmedMessenger.SetExceptionHandler(ex => ManageException(ex));
                    pacmedMessenger.SetDispenserMessageCallback(ReceiveDispenserMessage);
                    pacmedMessenger.Send(outputConfiguration, outputConstant, outputFileParamsDataContract, request, networkPathUser, networkPathPassword);
                }
            }
            catch (Exception exception)
            {
                // The device type is fixed to Pacmed here, so the error content always uses the
                // simple Error element format.
                ReportError(Guid.NewGuid().ToString("N"), exception.Message, DispenserMessageType.ReportError, DeviceType.Pacmed);
                ManageException(exception);
            }
        }

        #region Protected methods

        public string SynMedRequestChannel
        {
            get
            {
                if (Credential != null)
                {
                    const string synMedRequestChannel = "/{0}/Dispensing/SendToSynMed/{1}/{2}";
                    // Example: tenant T, establishment E and workstation W give
                    // "/T/Dispensing/SendToSynMed/E/W".
                    return String.Format(synMedRequestChannel, Credential.TenantId, Credential.EstablishmentUniqueId, Credential.WorkstationUid);
                }
                return null;
            }
        }

        protected void SubscribeToSynMedRequestChannel()
        {
            var subscribeResult = NotificationClient.Subscribe(new SubscribeArguments<SynMedRequestDataContract>(SynMedRequestChannel,
                ProcessSynMedRequest));

            if (!subscribeResult)
                throw new Exception(String.Format("Could not subscribe to SynMed request channel '{0}'.", SynMedRequestChannel));
        }

        private void ProcessSynMedRequest(SynMedRequestDataContract request)
        {
            var t = new Thread(() => this.DoProcessSynMedRequest(request));
            t.Start();
        }

        protected void DoProcessSynMedRequest(SynMedRequestDataContract request)
        {
            try
            {
                // Validation follows the same order as in DoProcessPacmedRequest, with the device
                // type check against SynMed.
                if (request.UniqueId == Guid.Empty)
                {
                    throw new InvalidOperationException("SynMed message Uid is not specified.");
                }

                if (String.IsNullOrEmpty(request.Message))
                {
                    throw new InvalidOperationException("SynMed message is missing.");
                }

                if (String.IsNullOrEmpty(request.WorkOrderNumber))
                {
                    throw new InvalidOperationException("SynMed file name is missing.");
                }

                if (request.Device == null || request.Device.UniqueId == Guid.Empty)
                {
                    throw new InvalidOperationException("Device is not specified.");
                }

                var device = ReadDevice(request.Device);
                if (device == null)
                {
                    throw new InvalidOperationException(String.Format("Device {0} not found.", request.Device.UniqueId));
                }

                if (device.Type != DeviceType.SynMed)
                {
                    throw new InvalidOperationException(String.Format("Device {0} is not a SynMed device.", device.UniqueId));
                }

                if (device.Workstation.UniqueId != Credential.WorkstationUid)
                {
                    throw new InvalidOperationException(String.Format("Device {0} not managed by a workstation.", device.UniqueId));
                }

                // Electronic MAR output goes to DispenserElectronicMarFolderPath and all other
                // output to DispenserFolderPath. Whichever one is chosen must exist exactly once.
                var outputConfiguration = request.IsElectronicMar
                    ? device.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.DispenserElectronicMarFolderPath).Value
                    : device.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.DispenserFolderPath).Value;
                // The subfolder rule matches the Pacmed path: a SourceIdentifier gives a checked
                // subfolder, created if it does not exist.
                if (!String.IsNullOrEmpty(request.SourceIdentifier) && !String.IsNullOrEmpty(outputConfiguration) && outputConfiguration != DeviceConfigurationDataContract.EmptyValue)
                {
                    outputConfiguration = GetSubFolderPath(outputConfiguration, request.SourceIdentifier);
                }

                var outputConstant = device.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.CopyFolderPath).Value;
                var networkPathUser = device.DeviceConfigurations.SingleOrDefault(c => c.DeviceParameter.Property == DeviceParameterProperty.NetworkPathUser)?.ActualValue();
                var networkPathPassword = device.DeviceConfigurations.SingleOrDefault(c => c.DeviceParameter.Property == DeviceParameterProperty.NetworkPathPassword)?.ActualValue();
                if (!String.IsNullOrEmpty(networkPathPassword))
                {
                    networkPathPassword = StrongPasswordEncrypter.Decrypt(networkPathPassword);
                }
                var outputFileParamsDataContract = GetDispenserOutputFileParam(device.DeviceConfigurations);
                // Unlike Pacmed, SynMed has a single messenger type, whatever the device file
                // type.
                ISynMedMessenger synMedMessenger = Adapter.CreateMessenger<ISynMedMessenger>();
                synMedMessenger.SetExceptionHandler(ex => ManageException(ex));
                synMedMessenger.SetDispenserMessageCallback(ReceiveDispenserMessage);
                synMedMessenger.Send(outputConfiguration, outputConstant, outputFileParamsDataContract, request, networkPathUser, networkPathPassword);
            }
            catch (Exception exception)
            {
                // The error type follows the request's MAR kind, so the receiver can tell an
                // electronic MAR failure from a printed MAR failure.
                var messageType = request.IsElectronicMar ? DispenserMessageType.EmarReportError : DispenserMessageType.MarReportError;
                ReportError(Guid.NewGuid().ToString("N"), exception.Message, messageType, DeviceType.SynMed);
                ManageException(exception);
            }
        }

        public IDispenserAdapter Adapter
        {
            // Resolved on first access. The override supplies GlobalContainer.Unity itself to any
            // IUnityContainer parameter the adapter needs.
            get { return _adapter ?? (_adapter = GlobalContainer.Unity.Resolve<IDispenserAdapter>(new DependencyOverride<IUnityContainer>(GlobalContainer.Unity))); }
        }

        public INotificationClient NotificationClient
        {
            // Resolved on first access and cached, so Connect, Subscribe, Unsubscribe and
            // Disconnect all act on the same client instance.
            get { return _notificationClient ?? (_notificationClient = GlobalContainer.Unity.Resolve<INotificationClient>()); }
        }

        #endregion

        #region C# specific Methods

        protected DeviceDataContract ReadDevice(DataContractBase deviceBase)
        {
            var request = new Request<DataContractBase>()
            {
                DataContract = deviceBase
            };

            // The CDM service is resolved on every call. Callers treat a null DataContract as
            // device not found.
            var result = GlobalContainer.Unity.Resolve<IPharmacyCdmService>().ReadDevice(request);

            return result.DataContract;
        }

        public void Initialize()
        {
            try
            {
                // A missing, empty or non-numeric setting leaves the 50 ms default. Any integer is
                // accepted, and 0 or below turns off Parata queuing.
                var queueDelay = ConfigurationManager.AppSettings["DispenserQueueDelay"];
                int value;
                if (!String.IsNullOrEmpty(queueDelay) && int.TryParse(queueDelay, out value))
                {
                    _dispenserQueueDelay = value;
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }

            _terminateThread = false;

            // Clears any signal left from a previous run, so the new queue thread does not wake
            // for nothing.
            _waitForNewProcessTask.Reset();

            lock (_dispenserProcessQueueLock)
            {
                // Replacing the list discards requests queued before a restart. The process lock
                // keeps this from overlapping a drain pass.
                _dispenserQueue = new ConcurrentList<FillRequestParamDataContract>();
            }

            // starting thread for queue process
            StartDispenserQueueProcess();

            // starting notification client
            StartNotificationClient();

            // connect notification channels
            ConnectAllDevices();

            // Dispensing
            SubscribeToDispenserFillRequestChannel();
            // The Pacmed and SynMed channels are subscribed after the fill channel and before the
            // status channel. A failed subscription throws and stops the remaining subscriptions.
            SubscribeToPacmedRequestChannel();
            SubscribeToSynMedRequestChannel();

            // WorkOrderStatus
            SubscribeToWorkOrderStatusRequestChannel();
        }

        public void Terminate()
        {
            // Set before signalling the event, so the woken loop sees the flag and exits.
            _terminateThread = true;

            _waitForNewProcessTask.Set();
            if (_thread != null)
            {
                // After the flag and the signal, the thread is aborted and the field cleared, so a
                // later Initialize creates a fresh thread.
                _thread.Abort();
                _thread = null;
            }
            // Dispensers are disconnected before the channels are unsubscribed.
            DisconnectAllParataDispensers();

            //Communication Channel
            if (Credential == null)
                return;

            // Every channel name is built from Credential, which was checked above, so none of the
            // names is null here.
            NotificationClient.Unsubscribe(new UnsubscribeArguments(new[] {
                keepAliveChannel,
                WorkOrderStatusRequestChannel,
                SynMedRequestChannel,
                PacmedRequestChannel,
                DispenserFillRequestChannel }));

            // Disconnects after unsubscribing, so the server is told which channels to drop while
            // the connection is still open.
            NotificationClient.Disconnect();
        }

        private void StartNotificationClient()
        {
            try
            {
                // Notification errors go to ManageNotificationException. The second argument is
                // passed as null.
                var connectionArgument = new ConnectionArguments(ManageNotificationException, null);
                NotificationClient.Connect(connectionArgument);
                // The keep-alive subscription is made right after connecting. Failures here are
                // only logged, unlike the later channel subscriptions in Initialize, which throw.
                NotificationClient.Subscribe(keepAliveArguments);
            }
            catch (Exception exception)
            {
                ManageException(exception);
            }
        }

        #endregion

        private void ReportError(string messageUid, string errorMessage, DispenserMessageType messageType, DeviceType deviceType)
        {
            try
            {
                // Errors are sent as Waiting messages through the same path as device messages, so
                // the prescription service client receives them like any other dispenser message.
                var message = new DispenserMessageDataContract
                {
                    Type = messageType,
                    Identifier = messageUid,
                    State = DispenserMessageState.Waiting,
                    Content = GetFormattedErrorMessage(messageUid, errorMessage, deviceType),
                    DeviceType = deviceType
                };
                // A failure while reporting is only logged, so error reporting never throws back
                // into the catch block that called it.
                ReceiveDispenserMessage(message);
            }
            catch (Exception exception)
            {
                ManageException(exception);
            }
        }

        private string GetFormattedErrorMessage(string messageUid, string errorMessage, DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.Parata:
                    // The Parata form wraps the text in a message with a header that carries the
                    // message id and MsgType Error. The other formats carry only the text.
                    return $"<ParataRds_Msg>\r\n" +
                           "                                            <Msg_Header>\r\n" +
                           "                                                <Version>6.6</Version>\r\n" +
                           $"                                                <Msg_ID>{messageUid}</Msg_ID>\r\n" +
                           "                                                <MsgType>Error</MsgType>\r\n" +
                           "                                            </Msg_Header>\r\n" +
                           $"                                            <Msg>{errorMessage}</Msg>\r\n" +
                           "                                        </ParataRds_Msg>";
                case DeviceType.ScriptPro:
                    return $"<Error>{errorMessage}</Error>";
                case DeviceType.Pacmed:
                    return $"<Error>{errorMessage}</Error>";
                case DeviceType.SynMed:
                    return $"<Error>{errorMessage}</Error>";
                default:
                    // Device types without a format, such as FastFill or KirbyLesterKLSR, get
                    // empty content. The message is still sent.
                    return string.Empty;
            }
        }

        protected void ReceiveDispenserMessage(DispenserMessageDataContract dispenserMessage)
        {
            // The client is resolved on every message. Dispenser callbacks and error reports all
            // end here.
            var prescriptionServiceClient = GlobalContainer.Unity.Resolve<IPrescriptionServiceSimpleClient>();
            prescriptionServiceClient.ProcessDispenserMessage(dispenserMessage);
        }

        private string GetSubFolderPath(string folderPath, string subFolderName)
        {
            // Path.Combine returns the second argument alone when it is rooted, so a rooted
            // SourceIdentifier would escape the folder. The check below rejects that case and any
            // use of "..".
            var subFolderPath = Path.Combine(folderPath, subFolderName);
            if (!IsPathInFolder(folderPath, subFolderPath))
            {
                throw new InvalidOperationException(String.Format("Sub folder '{0}' is not located in the output folder.", subFolderName));
            }
            // The subfolder is created on first use, so each source gets its own folder.
            if (!Directory.Exists(subFolderPath))
            {
                Directory.CreateDirectory(subFolderPath);
            }
            return subFolderPath;
        }

        private static bool IsPathInFolder(string folderPath, string path)
        {
            // A separator is appended so that a sibling folder sharing a prefix does not match.
            // Example: the folder "C:\out" becomes "C:\out\", which rejects "C:\output\a.dat" and
            // "C:\out\..\a.dat" (full path "C:\a.dat") but accepts "C:\out\a.dat".
            var folderFullPath = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(path);
            // The comparison ignores case, matching how Windows paths compare.
            return fullPath.StartsWith(folderFullPath, StringComparison.OrdinalIgnoreCase);
        }

        private DispenserOutputFileParamDataContract GetDispenserOutputFileParam(List<DeviceConfigurationDataContract> deviceConfigurations)
        {
            var outputFileParamDataContract = new DispenserOutputFileParamDataContract()
            {
                IsFtpTransmissionActive = (bool)FormatTypeConverter.Convert(FormatType.Bool, GetConfiguration(deviceConfigurations, DeviceParameterProperty.IsFtpTransmissionActive, "false")),
                FtpProtocol = (FtpProtocol)Enum.Parse(typeof(FtpProtocol), GetConfiguration(deviceConfigurations, DeviceParameterProperty.FtpProtocol, "0")),
                FtpHost = GetConfiguration(deviceConfigurations, DeviceParameterProperty.FtpHost, null),
                FtpPort = GetConfiguration(deviceConfigurations, DeviceParameterProperty.FtpPort, null),
                FtpUser = GetConfiguration(deviceConfigurations, DeviceParameterProperty.FtpUser, null),
                FtpPassword = String.IsNullOrWhiteSpace(GetConfiguration(deviceConfigurations, DeviceParameterProperty.FtpPassword, null)) ? null : StrongPasswordEncrypter.Decrypt(GetConfiguration(deviceConfigurations, DeviceParameterProperty.FtpPassword, null)),
                FtpFolder = GetConfiguration(deviceConfigurations, DeviceParameterProperty.FtpFolder, null),
                FtpEncoding = (FtpEncoding)Enum.Parse(typeof(FtpEncoding), GetConfiguration(deviceConfigurations, DeviceParameterProperty.FtpEncoding, "0")),
            };
            return outputFileParamDataContract;
        }

        private string GetConfiguration(List<DeviceConfigurationDataContract> deviceConfigurations, DeviceParameterProperty property, string defaultValue)
        {
            // SingleOrDefault throws if a property appears twice. A missing entry or the
            // EmptyValue placeholder returns the caller's default.
            var deviceConfiguration = deviceConfigurations.SingleOrDefault(c => c.DeviceParameter.Property == property);
            if (deviceConfiguration == null || deviceConfiguration.Value == DeviceConfigurationDataContract.EmptyValue)
            {
                return defaultValue;
            }
            return deviceConfiguration.Value;
        }

        #endregion

        private static void ReceiveHealthCheck(string channel, string payload)
        {
            // The channel and payload are ignored. Any message on the keep-alive channel counts as
            // a health-check reply.
            AgentServiceBase.OnReceiveHealthCheck();
        }

        /// <summary>
        /// Notification client errors are logged through the same path as dispenser errors. The
        /// message argument is not used.
        /// </summary>
        private void ManageNotificationException(string message, NotificationError error)
        {
            ManageException(error.Exception);
        }
    }
}
