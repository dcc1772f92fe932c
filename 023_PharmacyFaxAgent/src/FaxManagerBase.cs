/*
 * Holds the shared lifecycle of the fax agent's managers: it resolves service clients lazily from
 * the Unity container, reads the fax device, establishment, culture and fax type from the pharmacy
 * CDM service, and builds the fax wrapper that matches the configured type. BaseInitialize must
 * run first and ends by starting the wrapper, whose Started event launches one background thread.
 * That thread calls the subclass's FaxProcessing, then sleeps for the subclass's polling interval,
 * until Terminate sets the terminated flag. Exceptions are funnelled through ManageException,
 * which is also handed to the wrappers as their error callback.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Log;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Messaging;
using Infrastructure.Interface;
using Infrastructure.Proxy;
using Unity;
using Pharmacy.FaxAgent.Fax;
using Pharmacy.FaxAgent.Interface;

namespace Pharmacy.FaxAgent
{
    public abstract class FaxManagerBase
    {
        /// <summary>
        /// Null until ReadFaxDevice finds a device with an agent; GetFaxPollingInterval and
        /// GetFaxServerAddress read its configurations.
        /// </summary>
        protected DeviceDataContract _faxDevice;
        /// <summary>
        /// Set by CreateFaxWrapper and cleared by CloseFaxServer; subclasses treat null as no fax
        /// service available.
        /// </summary>
        protected IFaxWrapper _faxWrapper;
        protected const string DateFormat = "yyyyMMdd HHmmss";
        protected CultureInfo _faxCultureInfo;
        public Credentials Credential { get; set; }
        public IUserContext UserContext { get; set; }
        protected EstablishmentDataContract _establishment;
        private IPharmacyCdmService _pharmacyCdm;
        private IPrescriptionServiceSimpleClient _prescriptionServiceSimpleClient;
        private IMessagingStreamService _messagingStreamService;
        private IMessagingServiceSimpleClient _messagingService;
        /// <summary>
        /// Created on the first Started event and never reset, so later Started events do not
        /// launch a second worker.
        /// </summary>
        private Thread _faxProcessingThread;
        /// <summary>
        /// Set by Terminate; the worker checks it only between passes, so it may finish one pass
        /// and sleep a full interval before exiting.
        /// </summary>
        private bool _terminated;
        /// <summary>
        /// Seconds; also reused as the character limit for the establishment name given to the
        /// SrFax wrapper.
        /// </summary>
        private const int DefaultPollingInterval = 30;

        protected IPharmacyCdmService PharmacyCdm
        {
            // Resolved from the container on first access and cached; the other service properties
            // below follow the same pattern.
            get { return _pharmacyCdm ?? (_pharmacyCdm = GlobalContainer.Unity.Resolve<IPharmacyCdmService>()); }
        }

        protected IPrescriptionServiceSimpleClient PrescriptionServiceSimpleClient
        {
            get
            {
                return _prescriptionServiceSimpleClient ??
                       (_prescriptionServiceSimpleClient = GlobalContainer.Unity.Resolve<IPrescriptionServiceSimpleClient>());
            }
        }

        protected IMessagingStreamService MessagingStreamService
        {
            get
            {
                return _messagingStreamService ??
                       (_messagingStreamService = GlobalContainer.Unity.Resolve<IMessagingStreamService>());
            }
        }

        protected IMessagingServiceSimpleClient MessagingService
        {
            get
            {
                return _messagingService ??
                       (_messagingService = GlobalContainer.Unity.Resolve<IMessagingServiceSimpleClient>());
            }
        }

        protected bool IsInitialize { get; set; }

        protected virtual void BaseInitialize()
        {
            // Credentials come first because the device, establishment and culture lookups all use
            // them.
            if (Credential == null)
            {
                throw new Exception("Missing credentials.");
            }

            // A device read earlier is reused; when none is found, initialization stops here and
            // IsInitialize stays false.
            if (_faxDevice == null)
            {
                ReadFaxDevice();
                if (_faxDevice == null)
                {
                    return;
                }
            }

            // Must precede CreateFaxWrapper, which reads the establishment name and fax number for
            // SrFax.
            _establishment = ReadCurrentEstablishment();

            var cultureResponse = PharmacyCdm.ReadConfiguration(new Request<ReadConfigurationDataContract>
            {
                DataContract = new ReadConfigurationDataContract { UniqueId = ConfigurationProperty.Culture }
            });
            // Falls back to en-CA when the culture setting has no value; an unknown culture name
            // makes the CultureInfo constructor throw out of BaseInitialize.
            _faxCultureInfo = ((DataContractBase)cultureResponse.DataContract).HasValue
                ? new CultureInfo(cultureResponse.DataContract.Value)
                : new CultureInfo("en-CA");

            CreateFaxWrapper();

            // Reached even when the fax type matched no wrapper, so IsInitialize being true does
            // not mean a wrapper exists.
            IsInitialize = true;
        }

        protected EstablishmentDataContract ReadCurrentEstablishment()
        {
            // Cached: later calls return the first establishment without another service call.
            if (_establishment == null)
            {
                var request = new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = Credential.EstablishmentUniqueId } };
                _establishment = GlobalContainer.Unity.Resolve<IPharmacyCdmService>().ReadEstablishment(request).DataContract;
            }

            return _establishment;
        }

        protected void ReadFaxDevice()
        {
            // Cleared first so a failed or incomplete read leaves no earlier device behind.
            _faxDevice = null;
            var faxDeviceResponse = PharmacyCdm.ReadFaxDevice(new Request<DataContractBase>(new DataContractBase(Credential.OwnerUid)));
            // A device without a DeviceAgent counts as no device.
            if (faxDeviceResponse == null || faxDeviceResponse.DataContract == null || faxDeviceResponse.DataContract.DeviceAgent == null)
            {
                return;
            }
            _faxDevice = faxDeviceResponse.DataContract;
        }

        public virtual void Terminate()
        {
            // The flag is set first so the worker loop stops after its current pass; without
            // credentials, closing the fax server is skipped.
            _terminated = true;

            if (Credential == null)
            {
                return;
            }
            CloseFaxServer();
        }

        protected void CreateFaxWrapper()
        {
            var faxType = ReadFaxType();

            switch (faxType)
            {
                // USB fax and all-in-one printers share the fax-server wrapper, addressed through
                // the device's FaxServerAddress parameter.
                case FaxType.UsbFax:
                case FaxType.AllInOnePrinter:
                    _faxWrapper = new FaxServerWrapper(
                        GetFaxServerAddress(),
                        ManageException);
                    break;
                case FaxType.SrFax:
                    _faxWrapper = CreateSrFaxInternetWrapper(faxType);
                    break;
                case FaxType.ConcordFax:
                    _faxWrapper = CreateConcordFaxInternetWrapper(faxType);
                    break;
                default:
                    // Any type not listed yields no wrapper, hence no Started event and no
                    // processing thread.
                    _faxWrapper = null;
                    break;
            }

            if (_faxWrapper != null)
            {
                // Handlers are attached before StartFax, so a Started raised during the start
                // still reaches OnStarted.
                _faxWrapper.OutgoingJobChanged += OnOutgoingJobChanged;
                _faxWrapper.Started += OnStarted;
                _faxWrapper.StartFax();
            }
        }

        protected void CloseFaxServer()
        {
            if (_faxWrapper != null)
            {
                // Detaching before CloseFax keeps events raised while closing away from this
                // manager; nulling makes a second call a no-op.
                _faxWrapper.OutgoingJobChanged -= OnOutgoingJobChanged;
                _faxWrapper.Started -= OnStarted;
                _faxWrapper.CloseFax();
                _faxWrapper = null;
            }
        }

        /// <summary>
        /// Empty hook; subclasses that track outgoing jobs override it.
        /// </summary>
        protected virtual void OnOutgoingJobChanged(object sender, JobChangedEventArgs args)
        {
        }

        protected virtual void OnStarted(object sender, EventArgs eventArgs)
        {
            StartFaxProcessingThread();
        }

        private void StartFaxProcessingThread()
        {
            // Guarded so repeated Started events start the worker only once.
            if (_faxProcessingThread == null)
            {
                _faxProcessingThread = new Thread(FaxProcessingWorker);
                _faxProcessingThread.Start();
            }
        }

        public void FaxProcessingWorker()
        {
            while (!_terminated)
            {
                try
                {
                    // Exceptions are logged and the loop continues, so one failed pass does not
                    // stop polling.
                    FaxProcessing();
                }
                catch (Exception exception)
                {
                    ManageException(exception, ErrorCode.FaxProcessingError);
                }

                // The interval is computed again every pass from the cached device configuration.
                Thread.Sleep(GetFaxPollingInterval());
            }
        }

        protected void ManageException(Exception exception, ErrorCode errorCode)
        {
            // Message and stack trace go to the message log, then the exception goes to the
            // application logger with the error code and user context.
            MessageLogger.Send(" FaxJobManagerBase Exception : " + exception.Message);
            MessageLogger.Send(exception.StackTrace);

            GlobalContainer.Unity.Resolve<IApplicationLogger>()
                .LogError(exception, errorCode, UserContext);
        }

        protected int GetFaxPollingInterval(bool isFaxIn)
        {
            var pollingIntervalProperty = DeviceParameterProperty.PollingInterval;
            if (isFaxIn)
            {
                // Inbound managers read a separate device parameter from outbound ones.
                pollingIntervalProperty = DeviceParameterProperty.PollingIntervalInbound;
            }

            // Returns milliseconds: a stored 60 gives 60000; an unparsable value gives 900 s, i.e.
            // 900000; a missing or duplicate parameter, or an absent device, throws and falls back
            // to 30 s, i.e. 30000.
            var pollingInterval = DefaultPollingInterval;
            try
            {
                if (!int.TryParse(_faxDevice.DeviceConfigurations.Single(c => c.DeviceParameter.Property == pollingIntervalProperty).Value, out pollingInterval))
                {
                    pollingInterval = 900; // 15 Minutes
                }
            }
            catch (Exception exception)
            {
                ManageException(exception, ErrorCode.FaxProcessingError);
                pollingInterval = DefaultPollingInterval;
            }
            return pollingInterval * 1000;
        }

        private FaxType ReadFaxType()
        {
            FaxType faxType;
            // The TryParse result is ignored; when the value does not parse, faxType keeps the
            // enum's default value.
            Enum.TryParse(
                PharmacyCdm.ReadConfiguration(
                    new Request<ReadConfigurationDataContract>
                    {
                        DataContract = new ReadConfigurationDataContract { UniqueId = ConfigurationProperty.FaxType }
                    }).DataContract.Value, out faxType);
            return faxType;
        }

        private IFaxWrapper CreateSrFaxInternetWrapper(FaxType faxType)
        {
            var faxConfigurationResponse = PharmacyCdm.ReadTenantThirdPartyConfigurationByThirdParty(
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase(ConstantUniqueIds.SrFaxThirdPartyUniqueId)
                });

            // Missing third-party credentials abort wrapper creation with an exception that
            // propagates out of BaseInitialize.
            if (faxConfigurationResponse == null || faxConfigurationResponse.DataContract == null)
            {
                throw new Exception("Invalid Third Party Configuration for SRFAX Fax Service.");
            }

            var faxUrlResponse = PharmacyCdm.ReadConfiguration(
                new Request<ReadConfigurationDataContract>
                {
                    DataContract = new ReadConfigurationDataContract
                    {
                        UniqueId = ConfigurationProperty.SrFaxFaxUrl
                    }
                });

            var faxEmailResponse = PharmacyCdm.ReadConfiguration(
                new Request<ReadConfigurationDataContract>
                {
                    DataContract = new ReadConfigurationDataContract
                    {
                        UniqueId = ConfigurationProperty.SrFaxFaxEmail
                    }
                });

            var srFaxRetyResponse = PharmacyCdm.ReadConfiguration(
                new Request<ReadConfigurationDataContract>
                {
                    DataContract = new ReadConfigurationDataContract
                    {
                        UniqueId = ConfigurationProperty.SrFaxRetyNumber
                    }
                });

            if (!(Regex.IsMatch(faxEmailResponse.DataContract.Value, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$")))
            {
                throw new ArgumentException("Invalid Internet fax email");
            }

            // The establishment name is cut to its first 30 characters, and the retry count is
            // passed on as the raw configuration string.
            return new FaxInternetWrapper(
                ManageException,
                faxConfigurationResponse.DataContract.AccountName,
                faxConfigurationResponse.DataContract.Password,
                faxUrlResponse.DataContract.Value,
                faxEmailResponse.DataContract.Value,
                _establishment.Name.Take(DefaultPollingInterval),
                _establishment.FaxNumber,
                faxType,
                retryNumber: srFaxRetyResponse.DataContract.Value);
        }

        private IFaxWrapper CreateConcordFaxInternetWrapper(FaxType faxType)
        {
            var faxConfigurationResponse = PharmacyCdm.ReadTenantThirdPartyConfigurationByThirdParty(
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase(ConstantUniqueIds.ConcordFaxThirdPartyUniqueId)
                });

            if (faxConfigurationResponse == null || faxConfigurationResponse.DataContract == null)
            {
                throw new Exception("Invalid Third Party Configuration for Concord Fax Service.");
            }

            // Both Concord URLs are fetched in one call and picked out by UniqueId below; First
            // throws if either is missing.
            var configurationResponse = PharmacyCdm.ReadConfigurations(
                new Request<ReadConfigurationsDataContract>
                {
                    DataContract = new ReadConfigurationsDataContract
                    {
                        new ReadConfigurationDataContract
                        {
                            UniqueId = ConfigurationProperty.ConcordFaxUrl
                        },
                        new ReadConfigurationDataContract
                        {
                            UniqueId = ConfigurationProperty.ConcordFaxInUrl
                        }
                    }
                });

            // Empty strings stand in for the sender email, name and fax number, and the inbound
            // URL goes in the named inFaxUrl argument.
            return new FaxInternetWrapper(
                ManageException,
                faxConfigurationResponse.DataContract.AccountName,
                faxConfigurationResponse.DataContract.Password,
                configurationResponse.DataContract.First(d => ((DataContractBase)d.Parameter).UniqueId == ConfigurationProperty.ConcordFaxUrl).Value,
                string.Empty,
                string.Empty,
                string.Empty,
                faxType,
                inFaxUrl: configurationResponse.DataContract.First(d => ((DataContractBase)d.Parameter).UniqueId == ConfigurationProperty.ConcordFaxInUrl).Value);
        }

        /// <summary>
        /// Each call starts a new thread; virtual, so subclasses can change how work is dispatched.
        /// </summary>
        protected virtual void ExecuteAsync(ThreadStart action)
        {
            var t = new Thread(action);
            t.Start();
        }

        protected void UpdateExternalId(long faxId, long externalFaxId)
        {
            // Records externalFaxId against the internal faxId through the messaging service.
            MessagingService.UpdateFaxExternalId(
                new UpdateFaxExternalIdRequest
                {
                    FaxId = faxId,
                    ExternalFaxId = externalFaxId
                });
        }

        protected bool UpdateFaxStatus(long faxId, CommunicationFaxStatus faxStatus, DateTime dateStatus)
        {
            MessagingService.UpdateFaxStatus(
                new UpdateFaxStatusRequest
                {
                    FaxId = faxId,
                    FaxStatus = faxStatus,
                    DateStatus = dateStatus
                });
            // Always true once the service call returns; a failure surfaces as an exception from
            // the call instead.
            return true;
        }

        protected abstract void FaxProcessing();

        protected string GetFaxServerAddress()
        {
            // Single throws when the parameter is missing or appears more than once.
            var faxServerAddress = _faxDevice.DeviceConfigurations
                .Single(c => c.DeviceParameter.Property == DeviceParameterProperty.FaxServerAddress).Value;

            // "(local)" in any letter case stands for this machine and is replaced by its name.
            faxServerAddress = string.Equals(faxServerAddress, "(local)", StringComparison.CurrentCultureIgnoreCase)
                ? Environment.MachineName
                : faxServerAddress;

            return faxServerAddress;
        }

        /// <summary>
        /// Milliseconds between worker passes; subclasses choose inbound or outbound through
        /// GetFaxPollingInterval(bool).
        /// </summary>
        protected abstract int GetFaxPollingInterval();
    }
}
