/*
 * Keeps a per-patient cache of DIS profiles in step with patient and workflow events, and routes
 * DIS credential prompts to the interaction service. Patient notifications and selection changes
 * start profile reads through the controller. Each read's callback stores the result in the cache,
 * publishes a DisplayDisProfileEvent and sets a manual-reset event, which releases readers waiting
 * in GetPatientProfile. The controller, interaction service and cache are built lazily on first
 * use. Credential requests show the authentication view and write the outcome into the workflow's
 * request data, with null credentials on cancel. The handler also keeps a list of patients
 * recorded as not found on DIS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.CacheManager;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Proxy;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.DIS;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow.Event;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;

namespace Pharmacy.Presentation.DIS
{
    public class DisDataHandler : IDisDataHandler
    {
        private readonly IApplicationContext _applicationContext;
        private readonly IEventManager _eventManager;
        private readonly Func<IDisServiceSimpleClient> _disServiceFactory;
        private readonly Lazy<IDisController> _disController;
        private readonly Lazy<IDisInteractionService> _disInteractionService;
        private readonly Lazy<DictionnaryCacheManager<DisProfileDataContract>> _disCache;
        /// <summary>
        /// Keyed by workflow instance id; OnWorkflowCompleted removes an entry once that workflow
        /// reaches a finished or suspended state.
        /// </summary>
        private readonly Dictionary<Guid, Dictionary<string, object>> _cacheForDisCredential = new Dictionary<Guid, Dictionary<string, object>>();
        /// <summary>
        /// Starts unsignaled. It is Reset before each profile read and Set by each read callback,
        /// so it is signaled only once a read has completed and no newer one is pending. Before the
        /// first read finishes, a timed GetPatientProfile waits its full timeout.
        /// </summary>
        private readonly System.Threading.ManualResetEvent _updatingCachEvent = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// Plain list used as a set: AddPatientNotFoundOnDis checks Contains first, so each id is
        /// stored at most once.
        /// </summary>
        private readonly List<Guid> _patientNotFoundOnDisUniqueIds = new List<Guid>();

        #region properties

        protected IDisController DisController => _disController.Value;
        protected IDisInteractionService DisInteractionService => _disInteractionService.Value;
        protected DictionnaryCacheManager<DisProfileDataContract> DisCache => _disCache.Value;

        /// <summary>
        /// Evaluated on every access rather than captured at construction.
        /// </summary>
        private bool IsDisActivated => _applicationContext.GetConfiguration<bool>(ConfigurationProperty.DisEnable);

        #endregion

        public DisDataHandler(IApplicationContext applicationContext,
            IEventManager eventManager,
            Func<IDisController> disControllerFactory,
                            Func<IDisServiceSimpleClient> disServiceFactory,
                            Func<IDisInteractionService> disInteractionServiceFactory,
                            Func<DictionnaryCacheManager<DisProfileDataContract>> disCacheFactory)
        {
            _applicationContext = applicationContext;
            _eventManager = eventManager;
            _disServiceFactory = disServiceFactory;
            // Lazy wrappers defer calling the factories until a member is first used, so
            // constructing the handler does not build the controller, interaction service or
            // cache.
            _disController = new Lazy<IDisController>(disControllerFactory);
            _disInteractionService = new Lazy<IDisInteractionService>(disInteractionServiceFactory);
            _disCache = new Lazy<DictionnaryCacheManager<DisProfileDataContract>>(disCacheFactory);

            // S'abonne à l'évènement notifiant une mise à jour des données d'un patient
            _eventManager.Subscribe<PatientNotificationEvent>(OnPatientNotificationEvent, ThreadOption.PublisherThread, true, FilterPatientNotificationEvent);

            // S'abonne à l'évènement notifiant que le patient sélectionné a changé
            _eventManager.Subscribe<PatientSelectionChangedEvent>(OnPatientSelectionChangedEvent);

            // S'abonne à l'évènement notifiant que le workflow est terminé
            _eventManager.Subscribe<WorkflowNotificationEvent>(OnWorkflowCompleted, ThreadOption.PublisherThread, true, FiltertWorkflowCompleted);
        }

        /// <summary>
        /// Adding an id already present is a no-op.
        /// </summary>
        public void AddPatientNotFoundOnDis(Guid patientUniqueId)
        {
            if (false == _patientNotFoundOnDisUniqueIds.Contains(patientUniqueId))
                _patientNotFoundOnDisUniqueIds.Add(patientUniqueId);
        }

        public bool IsPatientNotFoundOnDis(Guid patientUniqueId)
        {
            return _patientNotFoundOnDisUniqueIds.Contains(patientUniqueId);
        }

        public void RemovePatientNotFoundOnDis(Guid patientUniqueId)
        {
            if (_patientNotFoundOnDisUniqueIds.Contains(patientUniqueId))
                _patientNotFoundOnDisUniqueIds.Remove(patientUniqueId);
        }

        /// <summary>
        /// Récupère les informations de profil DIS dans le cache local
        /// </summary>
        /// <param name="patient">Patient pour le quel on veut récupérer les données</param>
        /// <param name="timeout">Nombre de millisécondes à attendre si la cache est présentement occupé par d'autres services. Par défaut, la valeur est 0 ms.</param>
        public DisProfileDataContract GetPatientProfile(DataContractBase patient, int timeout = 0)
        {
            // A null patient or an empty Guid yields null before the cache is touched. With
            // timeout 0 the cache is read at once, even while a refresh is in flight. With a
            // positive timeout the call waits up to that many milliseconds for the refresh event.
            // For example, with timeout 500 and a pending read, it returns null if no callback has
            // run within 500 ms, and the cached entry otherwise. A timeout of -1 waits without
            // limit.
            if (patient == null || patient.UniqueId == Guid.Empty) return null;

            // Retourne les données si la cache n'est pas en train d'être mise à jour 
            return (DisProfileDataContract)(timeout == 0 || _updatingCachEvent.WaitOne(timeout) ? DisCache[patient.UniqueId] : null);
        }

        /// <summary>
        /// Met à jour le cache du DIS pour le patient indiqué
        /// </summary>
        public void RefreshPatientProfileCache(Guid patientUniqueId, DisProfileDataType disProfileDataType = DisProfileDataType.All)
        {
            // Only the patient currently active in the application context is re-read; for any
            // other id the cached profile is removed instead.
            if (IsActivePatient(patientUniqueId))
            {
                // Reset before issuing the read so that timed GetPatientProfile calls block until
                // the matching callback sets the event again.
                _updatingCachEvent.Reset();
                // Each data type is paired with its own callback, so the published
                // DisplayDisProfileEvent carries the same type that was requested. All uses the
                // controller overload without a type argument.
                switch (disProfileDataType)
                {
                    case DisProfileDataType.All:
                        DisController.ReadFullProfile(new DataContractBase(patientUniqueId), ProcessDisProfile);
                        break;
                    case DisProfileDataType.ProfileData:
                        DisController.ReadFullProfile(new DataContractBase(patientUniqueId), ProcessDisProfileOnly, DisProfileDataType.ProfileData);
                        break;
                    case DisProfileDataType.RxSummaryData:
                        DisController.ReadFullProfile(new DataContractBase(patientUniqueId), ProcessDisSummaryOnly, DisProfileDataType.RxSummaryData);
                        break;
                    default:
                        return;
                }
            }
            else
            {
                // The contract passed carries only the patient's UniqueId, the value this class
                // uses elsewhere as the cache key.
                DisCache.Remove(new DisProfileDataContract() { UniqueId = patientUniqueId });
            }
        }

        /// <summary>
        /// Accepts the Completed, Ended, Suspended and Terminated states; any other workflow state
        /// does not reach OnWorkflowCompleted.
        /// </summary>
        private static bool FiltertWorkflowCompleted(WorkflowNotificationEvent e)
        {
            return e.DataContract.Workflow.State == WorkflowState.Completed
                || e.DataContract.Workflow.State == WorkflowState.Ended
                || e.DataContract.Workflow.State == WorkflowState.Suspended
                || e.DataContract.Workflow.State == WorkflowState.Terminated;
        }

        private void OnWorkflowCompleted(WorkflowNotificationEvent e)
        {
            // The lock guards the credential dictionary, because this handler runs on whichever
            // thread publishes the workflow event.
            lock (_cacheForDisCredential)
            {
                if (_cacheForDisCredential.ContainsKey(e.DataContract.Workflow.WorkflowInstanceId))
                {
                    _cacheForDisCredential.Remove(e.DataContract.Workflow.WorkflowInstanceId);
                }
            }
        }

        private bool FilterPatientNotificationEvent(PatientNotificationEvent notificationEvent)
        {
            // Only notifications whose context is All pass, and only while DIS is enabled, so no
            // refresh is requested when DIS is switched off.
            return notificationEvent.PatientNotification.NotificationContext == PatientNotificationContext.All && IsDisActivated;
        }

        private void OnPatientNotificationEvent(PatientNotificationEvent notificationEvent)
        {
            if (notificationEvent.PatientNotification != null)
            {
                // A missing UpdateDataType means a full refresh; the three known values are
                // forwarded unchanged.
                if (notificationEvent.PatientNotification.UpdateDataType.HasValue)
                {
                    switch (notificationEvent.PatientNotification.UpdateDataType.Value)
                    {
                        case DisProfileDataType.All:
                            RefreshPatientProfileCache(notificationEvent.PatientNotification.PatientUniqueId, DisProfileDataType.All);
                            break;
                        case DisProfileDataType.ProfileData:
                            RefreshPatientProfileCache(notificationEvent.PatientNotification.PatientUniqueId, DisProfileDataType.ProfileData);
                            break;
                        case DisProfileDataType.RxSummaryData:
                            RefreshPatientProfileCache(notificationEvent.PatientNotification.PatientUniqueId, DisProfileDataType.RxSummaryData);
                            break;
                        default:
                            return;
                    }
                }
                else
                    RefreshPatientProfileCache(notificationEvent.PatientNotification.PatientUniqueId, DisProfileDataType.All);
            }
        }

        private void OnPatientSelectionChangedEvent(PatientSelectionChangedEvent patientEvent)
        {
            // A read starts only when DIS is enabled, the newly selected patient is included on
            // DIS, and no profile for that patient is cached yet. A profile already in the cache
            // is reused without a new request.
            if (IsDisActivated && IsPatientIncludedOnDIs(patientEvent.ActivePatient))
            {
                if (!DisCache.ContainsKey(patientEvent.ActivePatient.UniqueId))
                {
                    // Reset before the read, as in RefreshPatientProfileCache, so that timed
                    // readers wait for ProcessDisProfile.
                    _updatingCachEvent.Reset();
                    DisController.ReadFullProfile(new DataContractBase(patientEvent.ActivePatient.UniqueId), ProcessDisProfile);
                }
            }
        }

        private void ProcessDisProfile(DisQueryResponse<DisProfileDataContract> response)
        {
            // A null response, a non-success status or an empty result leaves the cache unchanged
            // and publishes nothing.
            if (response is not null && response.Status == DisResponseStatus.Success && response.Result is not null)
            {
                DisCache.AddOrUpdate(response.Result);
                // Envoi la notification que le profil DIS est disponible
                _eventManager.Publish(new DisplayDisProfileEvent() { DisProfile = response.Result, DisProfileDataType = DisProfileDataType.All });
            }
            // Set outside the success branch, so waiting readers are released even when the read
            // failed.
            _updatingCachEvent.Set();
        }

        private void ProcessDisProfileOnly(DisQueryResponse<DisProfileDataContract> response)
        {
            // Same flow as ProcessDisProfile, but the published event is tagged ProfileData.
            if (response.Status == DisResponseStatus.Success && response.Result is not null)
            {
                DisCache.AddOrUpdate(response.Result);
                _eventManager.Publish(new DisplayDisProfileEvent() { DisProfile = response.Result, DisProfileDataType = DisProfileDataType.ProfileData });
            }
            _updatingCachEvent.Set();
        }

        private void ProcessDisSummaryOnly(DisQueryResponse<DisProfileDataContract> response)
        {
            // Same flow as ProcessDisProfile, but the published event is tagged RxSummaryData.
            if (response.Status == DisResponseStatus.Success && response.Result is not null)
            {
                DisCache.AddOrUpdate(response.Result);
                _eventManager.Publish(new DisplayDisProfileEvent() { DisProfile = response.Result, DisProfileDataType = DisProfileDataType.RxSummaryData });
            }
            _updatingCachEvent.Set();
        }

        private bool IsActivePatient(Guid patientUniqueId)
        {
            // False when no patient is active; otherwise the unique ids are compared.
            return _applicationContext.ActivePatient is not null && _applicationContext.ActivePatient.UniqueId == patientUniqueId;
        }

        /// <summary>
        /// Vérifie si un patient doit être inclut sur le DIS
        /// </summary>
        public static bool IsPatientIncludedOnDIs(PatientDataContract patient)
        {
            // Without DIS patient data a patient is never included.
            if (patient is null || patient.DisPatient is null)
                return false;
            // An explicit Excluded value of true rejects the patient whatever the key; a null or
            // false value falls through to the key check.
            if (patient.DisPatient.Excluded.HasValue)
            {
                if (patient.DisPatient.Excluded.Value)
                return false;
            }

            // When a PatientKey is set, the patient is included. When the key is null or empty,
            // the patient is included only if DisAddPatientIsQueued is true, so a queued value of
            // null or false gives false.
            return string.IsNullOrEmpty(patient.DisPatient.PatientKey)
                ? patient.DisPatient.DisAddPatientIsQueued.HasValue && patient.DisPatient.DisAddPatientIsQueued.Value
                : true;
        }
        /// <summary>
        /// Demande à l'utilisateur de s'authentifier pour que la certificat puisse être extrait et passé en paramètre de la requête
        /// </summary>
        /// <param name="credentialContext">Contexte d'authentification</param>
        public void EncryptionCertificateEvent(DisCredentialContextDataContract credentialContext, IWorkflowDataContext requestContext)
        {
            // A null context is replaced by an empty one, so the callbacks below read the request
            // name from a non-null object.
            credentialContext ??= new DisCredentialContextDataContract();
            // ByPassIfOffline is set here and in AuthenticationRequestedEvent, but not in
            // ChangeUserPasswordRequestedEvent.
            DisCredentialContextParamDataContract credentialContextParam = new() { DisCredentialContext = credentialContext, ByPassIfOffline = true};

            // Show the authentication view
            ShowAuthenticationView(credentialContextParam, requestCredentials =>
            {
                // Both outcomes store a DisCredentialResponse under the certificate request name,
                // mark that name as set, and publish UserCertificateEvent. Listeners are therefore
                // notified whether the user authenticated or cancelled; a cancel is signalled by
                // null credentials.
                requestContext.TryAddRequestData(credentialContext.DisCertificateCredentialRequestName,
                    new DisCredentialResponse { DataContract = requestCredentials });
                requestContext.SetData(credentialContext.DisCertificateCredentialRequestName);
                _eventManager.Publish(new UserCertificateEvent());
            }, () =>
            {
                requestContext.TryAddRequestData(credentialContext.DisCertificateCredentialRequestName,
                    new DisCredentialResponse { DataContract = null });
                requestContext.SetData(credentialContext.DisCertificateCredentialRequestName);
                _eventManager.Publish(new UserCertificateEvent());
            });
        }

        public void AuthenticationRequestedEvent(InitializeRequestDataEventArgs credentialRequestEvent)
        {
            // Throws when the request contract is absent, naming the whole event argument as the
            // offending parameter.
            if (credentialRequestEvent.RequestDataContract == null)
                throw new ArgumentNullException(nameof(credentialRequestEvent));

            // The request's DefaultValue supplies the credential context when it has the expected
            // type; a null or different value falls back to an empty context.
            var requestCredentialContext = credentialRequestEvent.RequestDataContract.DefaultValue as DisCredentialContextDataContract;
            if (requestCredentialContext == null)
                requestCredentialContext = new DisCredentialContextDataContract();
            var credentialContextParam = new DisCredentialContextParamDataContract { DisCredentialContext = requestCredentialContext, ByPassIfOffline = true};

            // Success and cancel both answer under the event's own RequestName, with null
            // credentials meaning the user cancelled.
            ShowAuthenticationView(credentialContextParam, credentials =>
            {
                SetRequestData(credentialRequestEvent, credentialRequestEvent.RequestName,
                    new DisCredentialResponse { DataContract = credentials });
            }, () =>
            {
                SetRequestData(credentialRequestEvent, credentialRequestEvent.RequestName,
                    new DisCredentialResponse { DataContract = null });
            });
        }

        public void ChangeUserPasswordRequestedEvent(InitializeRequestDataEventArgs credentialRequestEvent)
        {
            if (credentialRequestEvent.RequestDataContract == null)
                throw new ArgumentNullException(nameof(credentialRequestEvent));

            var requestCredentialContext = credentialRequestEvent.RequestDataContract.DefaultValue as DisCredentialContextDataContract;
            requestCredentialContext ??= new DisCredentialContextDataContract();

            // ByPassIfOffline is left at its default here, unlike the two other credential
            // prompts.
            var credentialContextParam = new DisCredentialContextParamDataContract { DisCredentialContext = requestCredentialContext };

            // Either outcome answers with the credential context parameter under
            // ChangeUserPasswordRequest, so the workflow receives the same object whether the user
            // confirmed or cancelled; the credentials argument is not used.
            ShowAuthenticationView(credentialContextParam, credentials =>
            {
                SetRequestData(credentialRequestEvent, ChangeUserPasswordWorkflowDefinition.ChangeUserPasswordRequest, credentialContextParam);
            }, () =>
            {
                SetRequestData(credentialRequestEvent, ChangeUserPasswordWorkflowDefinition.ChangeUserPasswordRequest, credentialContextParam);
            });
        }

        private void SetRequestData(InitializeRequestDataEventArgs credentialRequestEvent, string workflowDefinition, object contextParam)
        {
            // Stores the value under the given request name on the event's workflow data context,
            // then calls SetData for that same name.
            credentialRequestEvent.WorkflowDataContext.TryAddRequestData(workflowDefinition, contextParam);
            credentialRequestEvent.WorkflowDataContext.SetData(workflowDefinition);
        }

        public DisPrescriptionServiceSummaryDataContract GetPrescriptionSummary(DataContractBase patientIdentifier, KeyIdentifier prescriptionIdentifier)
        {
            // Returns null when no profile for the patient is cached, so this method never
            // triggers a DIS read.
            if (!DisCache.ContainsKey(patientIdentifier.UniqueId))
                return null;

            // The prescription identifier is converted to string through its explicit cast and
            // looked up as an Rx DIS number in the cached profile's summaries.
            return DisCache[patientIdentifier.UniqueId].Item.FindPrescriptionSummaryByRxDisNumber((string)prescriptionIdentifier);
        }

        public void ShowAuthenticationView(DisCredentialContextParamDataContract credentialContext, Action<DisCredential> callback, Action cancelCallback = null, bool async = false)
        {
            // Straight pass-through: the callback receives the DisCredential on success,
            // cancelCallback covers cancellation, and the async flag is forwarded unchanged.
            DisInteractionService.ShowAuthenticationView(credentialContext, callback, cancelCallback, async);
        }

        public void ShowUserPreferences()
        {
            // Delegates to the interaction service, which is created on first use if it does not
            // exist yet.
            DisInteractionService.ShowUserPreferencesView();
        }
    }
}
