/*
 * Keeps client-side copies of server data for the pharmacy client: per-user configurations, the
 * workstation list and its tenant, the tenant's users, the active application user record,
 * vigilance session keys and two tenant third-party flags. It also reacts to application-wide
 * events. The constructor subscribes the handlers, and a logout clears the configurations so that
 * the next read loads them again. Every configuration read goes through GetConfiguration(Guid).
 * When the key is missing or the set belongs to another user, it reloads the whole set from the
 * CDM service and then pushes the tax rates into HardcodedCollections. The configuration set is
 * its own lock object, while the workstation and tenant-user caches each use a separate lock
 * object.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Infrastructure.Client.Security;
using Infrastructure.Common.CacheManager;
using Infrastructure.Common.Context;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using ConfigurationProperty = Infrastructure.DataContract.Enum.ConfigurationProperty;
using CommonServiceLocator;
using Pharmacy.DataContract.DUR;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Context
{
    public class ApplicationContext : ApplicationContextBase
    {
        /// <summary>
        /// Keyed by parameter UniqueId. OwnerUniqueId records the user the set was loaded for, and
        /// every read and write of the set locks on this instance.
        /// </summary>
        internal readonly UserConfigurations _configurations;
        /// <summary>
        /// When true, ReloadConfigurations keeps entries the server no longer returns instead of
        /// clearing first. This class only reads the flag.
        /// </summary>
        internal bool _keepConfigurationAndReloadOnlyNew;
        private readonly ConfigurationConverter _configurationConverter;
        /// <summary>
        /// The cache is not built until the first vigilance key call, because the factory runs only
        /// when Value is first read.
        /// </summary>
        private readonly Lazy<DictionnaryCacheManager<SessionKeyType, SessionKeyDataContract>> _vigilanceKeyCache;
        private DictionnaryCacheManager<SessionKeyType, SessionKeyDataContract> VigilanceKeyCache => _vigilanceKeyCache.Value;
        private WorkStationDataContract[] _workstations;
        private TenantDataContract _currentTenantWorkstation;
        /// <summary>
        /// Guards both the workstation list load and the workstation tenant read.
        /// </summary>
        private readonly object _workstationLock;

        private ButtonHardCodedCollection _buttonHardCodedCollection;
        private ApplicationUserDataContract[] _allCurrentTenantUsers;
        private readonly object _allCurrentTenantUsersLock;
        private ApplicationUserDataContract _currentApplicationUserDataContract;
        /// <summary>
        /// Nullable as a three-state cache: null means not queried yet. Once set, neither flag is
        /// reset anywhere in this class.
        /// </summary>
        private bool? _hasPharmacyLinkPatientNetworkThirdPartyConfiguration;
        private bool? _isOldRamqNumberClaimingActive;

        public ApplicationContext(IUiInvoker uiInvoker,
            IInputContextSensitive inputContextSensitive,
            IUserContextSensitive userContextSensitive,
            IUserContextManager userContextManager,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<DictionnaryCacheManager<SessionKeyType, SessionKeyDataContract>> vigilanceKeyCacheFactory)
            : base(uiInvoker, inputContextSensitive, userContextSensitive, userContextManager, workflowClientControllerFactory)
        {
            _configurations = new UserConfigurations();
            _configurationConverter = new ConfigurationConverter();
            _vigilanceKeyCache = new Lazy<DictionnaryCacheManager<SessionKeyType, SessionKeyDataContract>>(vigilanceKeyCacheFactory);
            _workstationLock = new object();
            _allCurrentTenantUsersLock = new object();

            // The handlers stay subscribed for the instance's lifetime. A logout empties the
            // configurations so the next user's values are read fresh.
            EventManager.Subscribe<ViewActivateEvent>(OnViewActivate);
            EventManager.Subscribe<ImageUpdatedEvent>(OnImageUpdated);
            EventManager.Subscribe<ApplicationStartedEvent>(OnApplicationStartedEvent);
            EventManager.Subscribe<ApplicationUnlockEvent>(OnApplicationUnlockEvent);
            EventManager.Subscribe<ShortcutKeyEvent>(OnShortcutKeyEvent);
            EventManager.Subscribe<UserLogoutEvent>(e => ClearConfigurations());
        }

        private void OnShortcutKeyEvent(ShortcutKeyEvent e)
        {
            // Reacts only to Ctrl+L on key down while no popup is open. Marking the event handled
            // stops other subscribers from acting on the same key.
            if (e.Key == Key.L && e.Modifiers == ModifierKeys.Control && e.IsKeyDown && !e.PopupsOpen)
            {
                e.Handled = true;
                Lock(true, false);
            }
        }

        private void OnApplicationStartedEvent(ApplicationStartedEvent applicationStartedEvent)
        {
            // A pending Locked state becomes a lock instead of a state change, and the return also
            // skips both connection events below.
            if (NextState == ApplicationContextState.Locked)
            {
                Lock(false, false);
                return;
            }

            State = NextState;

            // UserConnectedEvent goes out only with an active user, but ThirdPartyConnectionEvent
            // is published either way.
            if (ActiveUser != null)
                EventManager.Publish(new UserConnectedEvent());

            EventManager.Publish(new ThirdPartyConnectionEvent());
        }
        private void OnApplicationUnlockEvent(ApplicationUnlockEvent applicationUnlockEvent)
        {
            AuthHeaderSent.Clear();

            // The DIS credential survives an unlock only if its certificate serial equals the
            // active user's certificate serial. Otherwise the credential and both DIS session
            // flags are reset, forcing a new DIS sign-in.
            if (ActiveDisCredential == null || ActiveDisCredential.CertificateInformation == null ||
                ActiveDisCredential.CertificateInformation.SerialNumber != ActiveUser.CertificateSerialNumber)
            {
                ActiveDisCredential = null;
                DisUserWorkingOffline = false;
                DisUserLogged = false;
            }

            // After an unlock the workflow subscriptions are renewed and a cache sync is
            // requested, in that order.
            WorkflowClientController.SubscribeDsq();
            WorkflowClientController.SubscribeProviderStatusUpdates();
            WorkflowClientController.SubscribeWorkflowServerStarted();
            EventManager.Publish(new SyncCacheEvent());
        }

        public override ApplicationUserDataContract CurrentApplicationUserDataContract
        {
            get
            {
                if (ActiveUser == null)
                    return null;

                // Fetches again when nothing is cached or the cached record's UniqueId differs
                // from the active user's UserUid. A user switch therefore refreshes it, and a null
                // service result is retried on the next read.
                if (_currentApplicationUserDataContract == null || _currentApplicationUserDataContract.UniqueId != ActiveUser.UserUid)
                {
                    _currentApplicationUserDataContract = CdmService.ReadApplicationUser(new ReadApplicationUserRequestDataContract
                    {
                        ApplicationUserUniqueId = ActiveUser.UserUid
                    });
                }
                return _currentApplicationUserDataContract;
            }
        }

        public override string GetVigilanceKey(SessionKeyType sessionKeyType, bool forceNewSession)
        {
            // A forced or uncached key is fetched first. If the fetch fails, null is returned and
            // the cache is left empty. Example: the first call for a type reads from the service,
            // and later calls with forceNewSession false reuse the stored key.
            if (forceNewSession || !VigilanceKeyCache.ContainsKey(sessionKeyType))
            {
                if (!ReadVigilanceKeyCache(sessionKeyType))
                    return null;
            }
            // The cache entry wraps the service result, whose Key is the session key string.
            return VigilanceKeyCache[sessionKeyType].Item.Key;
        }

        public override bool AmIAllowedToSeeRxDsqSummary()
        {
            // The checks run cheapest first: a DIS outage or a user without a DSQ key denies
            // access before the Quebec role check reads the application user.
            if (this.GetConfiguration<bool>(ConfigurationProperty.DisSystemOffline))
                return false;

            if (!this.GetConfiguration<bool>(ConfigurationProperty.UserHasADsqKey))
                return false;

            // In Quebec, a user who is not logged in to DIS and has no certificate serial may see
            // the summary only with a role from the SyrafenUsers list. A null role is checked as
            // Guid.Empty.
            if (ActiveProvince == EnumCanadaProvince.Quebec
                 && !DisUserLogged
                 && CurrentApplicationUserDataContract != null
                 && String.IsNullOrEmpty(CurrentApplicationUserDataContract.CertificateSerialNumber)
                 )
            {
                if (!RolesUniqueIds.SyrafenUsers.Contains(CurrentApplicationUserDataContract.RoleUniqueId ?? Guid.Empty))
                    return false;
            }

            return true;
        }

        private bool ReadVigilanceKeyCache(SessionKeyType sessionKeyType)
        {
            // A null result or an empty key clears the whole cache, not just this key type, so
            // every key type is fetched again on its next request.
            var serviceResult = ProfessionalService.GetRxVigilanceSessionKey(sessionKeyType);
            if (serviceResult == null || string.IsNullOrEmpty(serviceResult.Key))
            {
                VigilanceKeyCache.Clear();
                return false;
            }
            VigilanceKeyCache[sessionKeyType] = serviceResult;
            return true;
        }

        public override void ResetVigilanceKey()
        {
            // Drops keys of every type, so each later GetVigilanceKey call fetches from the
            // service.
            VigilanceKeyCache.Clear();
        }

        private void OnImageUpdated(ImageUpdatedEvent imageUpdatedEvent)
        {
            // An empty FileGuid is ignored entirely.
            if (!imageUpdatedEvent.FileGuid.Equals(Guid.Empty))
            {
                // The thumbnail bytes are replaced only when the active patient's picture id is
                // non-empty and equals the updated file. The cast throws InvalidCastException if
                // ThumbnailData is not a MemoryStream.
                if (ActivePatientDataContract != null && ActivePatientDataContract.Picture != null)
                    if (!ActivePatientDataContract.Picture.UniqueId.Equals(Guid.Empty))
                        if (ActivePatientDataContract.Picture.UniqueId.Equals(imageUpdatedEvent.FileGuid))
                            ActivePatientDataContract.Picture.Thumbnail.Data = ((MemoryStream)imageUpdatedEvent.ThumbnailData).ToArray();

                // Patient listeners keyed by the active patient are notified even when the picture
                // ids did not match.
                if (ActivePatientDataContract != null)
                    EventManager.PublishToKeyIdentifier(new PatientImageUpdatedEvent
                    {
                        FileGuid = imageUpdatedEvent.FileGuid,
                        ThumbnailData = imageUpdatedEvent.ThumbnailData
                    },
                    ActivePatientDataContract.UniqueId);
            }
        }

        /// <summary>
        /// Resolved from the service locator on every access rather than held in a field.
        /// </summary>
        private static IPharmacyCdmServiceSimpleClient CdmService
        {
            get
            {
                return ServiceLocator.Current.GetInstance<IPharmacyCdmServiceSimpleClient>();
            }
        }
        private static IProfessionalServiceSimpleClient ProfessionalService
        {
            get
            {
                return ServiceLocator.Current.GetInstance<IProfessionalServiceSimpleClient>();
            }
        }
        private void OnViewActivate(ViewActivateEvent viewActivateEvent)
        {
            ActiveView = viewActivateEvent.View;
            ActiveViewKey = viewActivateEvent.ViewKey;
        }

        public override void UpdateConfigurationCache<T>(Guid parameterUniqueId, T value)
        {
            // Only parameters already cached are updated, and an unknown id is silently ignored.
            // The value is converted back to the parameter's stored format before assignment.
            lock (_configurations)
            {
                if (_configurations.ContainsKey(parameterUniqueId))
                {
                    var configuration = _configurations[parameterUniqueId];
                    configuration.Value = FormatTypeConverter.ConvertBack(configuration.Parameter.FormatType, value);
                }
            }
        }

        public override WorkStationDataContract[] GetAllWorkstations()
        {
            // Double-checked load: once a non-null list is read it is never refreshed, while a
            // null service result is retried on the next call.
            if (_workstations != null)
                return _workstations;

            lock (_workstationLock)
            {
                if (_workstations != null)
                    return _workstations;

                _workstations = CdmService.ReadAllWorkStations();
            }
            return _workstations;
        }

        public override WorkStationDataContract GetCurrentWorkstation()
        {
            var allWorkstation = GetAllWorkstations();

            if (allWorkstation == null)
                return null;

            // The workstation id comes from the WorkstationUid app setting. A missing or
            // unparsable value, or an id not in the list, yields null.
            var workstationUidInConfigFile = ConfigurationManager.AppSettings[@"WorkstationUid"];

            if (workstationUidInConfigFile != null
                 && Guid.TryParse(workstationUidInConfigFile, out var workstationUid)
                 )
                return allWorkstation.FirstOrDefault(i => i.UniqueId == workstationUid);

            return null;
        }

        public override TenantDataContract GetCurrentWorkstationTenant()
        {
            // The tenant is cached once found. When no current workstation resolves, it stays null
            // and the lookup repeats on each call.
            if (_currentTenantWorkstation != null)
                return _currentTenantWorkstation;

            var workstation = GetCurrentWorkstation();

            lock (_workstationLock)
            {
                if (workstation != null)
                    _currentTenantWorkstation = CdmService.ReadWorkStationTenant(workstation.UniqueId);
            }

            return _currentTenantWorkstation;
        }

        private bool MustReloadConfigurations(Guid parameterUniqueId)
        {
            // Reload when the key is absent, or when a user is active and the set belongs to
            // someone else. Example: a set owned by user A with user B active triggers a reload,
            // while a null ActiveUser only reloads for a missing key.
            return
                !_configurations.ContainsKey(parameterUniqueId) ||
                (ActiveUser != null && _configurations.OwnerUniqueId != ActiveUser.UserUid);
        }
        public override ConfigurationDataContract GetConfiguration(Guid parameterUniqueId)
        {

            // Checked again inside the lock so that concurrent callers that all saw a miss reload
            // only once.
            if (MustReloadConfigurations(parameterUniqueId))
            {
                lock (_configurations)
                {
                    if (MustReloadConfigurations(parameterUniqueId))
                    {
                        ReloadConfigurations();
                        // Tax rates are read from the freshly loaded set, so they must follow
                        // ReloadConfigurations.
                        LoadTaxRates();
                    }
                }
            }

            lock (_configurations)
            {
                if (_configurations.ContainsKey(parameterUniqueId))
                    return _configurations[parameterUniqueId];
            }

            return null;
        }

        public override T GetConfiguration<T>(Guid parameterUniqueId)
        {
            var configuration = GetConfiguration(parameterUniqueId);

            // The converter turns the stored configuration into its typed value. A missing
            // configuration gives default(T), for example false for a bool.
            if (configuration != null)
                return (T)_configurationConverter.Convert(configuration, null, null, null);

            return default(T);
        }
        public override T GetConfiguration<T>(Guid parameterUniqueId, ConfigurationCategory specificConfigurationCategory)
        {
            var configuration = GetConfiguration(parameterUniqueId);

            // A configuration whose OwnerCategory differs from the requested category is treated
            // as missing and returns default(T).
            if (configuration != null && configuration.OwnerCategory == specificConfigurationCategory)
                return (T)_configurationConverter.Convert(configuration, null, null, null);

            return default(T);
        }


        /// <summary>
        /// Verifie si le service On-Demand est actif pour le tenant actuel
        /// </summary>
        /// <param name="onDemandService">service à vérifier</param>
        /// <returns>vrai si actif</returns>
        public override bool IsOnDemandServiceActive(OnDemandService onDemandService)
        {
            // The setting is a flags value. A missing configuration converts to the default value,
            // so every non-zero service flag then reads as inactive.
            var onDemandFonctionsActive = this.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation);

            return onDemandFonctionsActive.HasFlag(onDemandService);
        }

        /// <summary>
        /// Vérifie si la fonction Rendez-vous Virtual (par vidéo conférence) est activé 
        /// pour le tenant actuel (il doit l'être ET la méthode de rendez-vous aussi)
        /// </summary>
        /// <returns>vrai si actif</returns>
        public override bool IsVirtualVisitActive()
        {
            // A virtual visit needs both the video appointment method flag and the on-demand
            // VirtualVisit service flag.
            var videoMethodActive = this.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments)
                .HasFlag(AllowedAppointmentCommunicationMethods.AuthorizeVirtualVisit);

            return IsOnDemandServiceActive(OnDemandService.VirtualVisit) && videoMethodActive;
        }

        public override bool IsWorkOrderActive()
        {
            var onDemandFonctionsActive = this.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation);
            // The decision is delegated to the IsWorkOrderActive extension applied to the
            // on-demand flags value.
            var result = onDemandFonctionsActive.IsWorkOrderActive();

            return result;
        }

        private void ClearConfigurations()
        {
            lock (_configurations)
            {
                // After clearing, every key is missing, so the next GetConfiguration reloads. The
                // owner reset to Guid.Empty matches the value a reload without an active user
                // would set.
                _configurations.Clear();
                _configurations.OwnerUniqueId = Guid.Empty;
            }
        }

        private void ReloadConfigurations()
        {
            if (!_keepConfigurationAndReloadOnlyNew)
                _configurations.Clear();

            // The owner is set before loading. GetConfiguration calls this inside the lock on
            // _configurations.
            _configurations.OwnerUniqueId = ActiveUser != null ? ActiveUser.UserUid : Guid.Empty;

            var loadedConfigurations = CdmService.ReadAllConfigurations();

            if (loadedConfigurations != null)
            {
                foreach (var loadedConfiguration in loadedConfigurations)
                {
                    // The entry is added or replaced per parameter, so if the server lists a
                    // parameter twice, the last entry wins.
                    if (_configurations.ContainsKey(loadedConfiguration.Parameter.UniqueId))
                        _configurations[loadedConfiguration.Parameter.UniqueId] = loadedConfiguration;
                    else
                        _configurations.Add(loadedConfiguration.Parameter.UniqueId, loadedConfiguration);
                }
            }
        }

        private void LoadTaxRates()
        {
            // Without an active user no province is known, so the tax rates are not loaded.
            if (ActiveUser == null)
                return;

            Guid[] taxConfigs = { ConfigurationProperty.FederalTaxRate, ConfigurationProperty.ProvincialTaxRate };
            // Only the federal and provincial tax rate entries are handed over, together with the
            // active user's province.
            HardcodedCollections.LoadTaxRateConfigurations(new ConfigurationsDataContract(_configurations
                .Where(c => taxConfigs.Contains(c.Key))
                .Select(c => c.Value)),
                ActiveUser.Province);
        }

        public override ButtonHardCodedCollection GetButtonHardCodedCollection()
        {
            // Created on first request and then reused.
            return _buttonHardCodedCollection ?? (_buttonHardCodedCollection = new ButtonHardCodedCollection());
        }

        public override ApplicationUserDataContract[] GetAllCurrentTenantUsers()
        {
            // Loaded once. If no user is active it stays null and is tried again, and once set it
            // is not refreshed when the active user changes.
            if (_allCurrentTenantUsers != null)
                return _allCurrentTenantUsers;

            lock (_allCurrentTenantUsersLock)
            {
                if (ActiveUser != null)
                    _allCurrentTenantUsers = CdmService.ReadAllPharmacyUsersByTenant(ActiveUser.TenantUniqueId);
            }

            return _allCurrentTenantUsers;
        }

        public override bool HasPharmacyLinkPatientNetworkThirdPartyConfiguration()
        {
            // Queried once. Any tenant configuration for this third party makes the flag true for
            // the rest of the instance's life.
            if (_hasPharmacyLinkPatientNetworkThirdPartyConfiguration == null)
            {
                var tenantThirdPartyConfiguration = CdmService.ReadTenantThirdPartyConfigurationByThirdParty(ConstantUniqueIds.PharmacyLinkPatientNetworkUniqueId);
                _hasPharmacyLinkPatientNetworkThirdPartyConfiguration = tenantThirdPartyConfiguration != null;
            }

            return _hasPharmacyLinkPatientNetworkThirdPartyConfiguration.Value;
        }


        public override bool IsOldRamqNumberClaimingActive
        {
            get
            {
                if (_isOldRamqNumberClaimingActive == null)
                {
                    var tenantThirdPartyConfiguration = CdmService.ReadTenantThirdPartyConfigurationByThirdParty(ConstantUniqueIds.RamqThirdPartyUniqueId);
                    // Active when an old identifier end date exists and its date is today or
                    // later. Example: an end date of today at 09:00 gives Date equal to Today, so
                    // true, and yesterday gives false. The result is cached, so it is not
                    // re-evaluated when the day changes.
                    _isOldRamqNumberClaimingActive = tenantThirdPartyConfiguration?.OldIdentifierEndDate != null &&
                                                     tenantThirdPartyConfiguration.OldIdentifierEndDate.Value.Date >= DateTime.Today;
                }

                // The flag was assigned above, so the default is never used here.
                return _isOldRamqNumberClaimingActive.GetValueOrDefault();
            }
        }
    }
}
