/*
 * Wraps a resolved IProfessionalService proxy so that each call is allowed only while the user
 * context is active, and goes through ServiceRepair, which replaces a faulted channel and retries
 * a failing call. Every public operation follows the same order: check the context, repair the
 * held proxy, bind the service method to that proxy, execute with up to three attempts, then check
 * the context again before unwrapping the response's DataContract. When the context is inactive
 * before or after the call, a method returns a fixed value (false, null, 0 or Guid.Empty) in place
 * of the call or its result. The _client field is shared by all operations and passed by
 * reference, so a repair or retry in one call replaces the proxy for every later call.
 * ResetUserContext swaps an open proxy for a freshly resolved one.
 */
using Infrastructure.Common.Context;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;
using Pharmacy.DataContract.DUR;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance;
using System;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient"/>
    /// to access <see cref="IProfessionalService"/>.
    /// </summary>
    public class ProfessionalServiceSimpleClient : IProfessionalServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region Members

        /// <summary>
        /// Current proxy. ServiceRepair reassigns it in place through ref, and InitializeClient
        /// reassigns it too, so code outside this class should not hold on to the instance.
        /// </summary>
        private IProfessionalService _client;
        /// <summary>
        /// Used both for the first resolution and by ServiceRepair to resolve replacement proxies
        /// after a fault or a failed attempt.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Gate consulted twice per operation, once before the call and once after it.
        /// </summary>
        private readonly IUserContextSensitive _userContextSensitive;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">
        /// The Unity container to resolve <see cref="IProfessionalService"/> contract.
        /// </param>
        public ProfessionalServiceSimpleClient(IUnityContainer container)
        {
            // Must be assigned before the two resolutions below, since both read from it.
            _container = container;

            // Resolved only once, so every operation for the lifetime of this client reads
            // IsActive from this same object.
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();

            // The field has no initializer, so on construction this branch is taken and a proxy is
            // resolved immediately.
            if (_client == null)
            {
                InitializeClient();
            }
        }

        #endregion

        #region Private methods

        private void InitializeClient()
        {
            // The registration's lifetime in the container decides whether this yields a new proxy
            // or a shared instance.
            _client = _container.Resolve<IProfessionalService>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets or sets the endpoint address of the client. 
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            // The cast throws InvalidCastException if the resolved proxy does not implement
            // IEndPointAddress.
            get { return ((IEndPointAddress)_client).EndPointAddress; }
            // Applies only to the proxy held at this moment; when AutoRepair or an Execute retry
            // resolves a replacement, the value stays on the discarded object unless the container
            // supplies it again.
            set { ((IEndPointAddress)_client).EndPointAddress = value; }
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.AddAttachedImages"/>
        /// to access <see cref="IProfessionalService.AddAttachedImages"/>.
        /// </summary>
        public bool AddAttachedImages(ProfessionalServiceAttachedImagesDataContract request)
        {
            // An inactive context skips the service entirely, so false here can mean either "not
            // called" or a false answer from the service.
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            // With forceRecreate false, this only aborts and replaces a Faulted channel, or
            // resolves one when the field is null. It must run before the next statement, because
            // the method group _client.AddAttachedImages is bound to whatever _client holds when
            // that argument is evaluated.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            // With throwException true, a ServiceCallException triggers a forced recreation and a
            // rebinding by method name, for three attempts in all; if every attempt fails, the
            // last exception is rethrown. Any other exception type escapes on the first attempt.
            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.AddAttachedImages,
                new Infrastructure.DataContract.Message.Request<ProfessionalServiceAttachedImagesDataContract>
                { DataContract = request }, true);

            // If the context became inactive while the call ran, the returned result is discarded
            // and false comes back, even though the service call itself completed.
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            // Unwraps the boolean payload from the response wrapper returned by Execute.
            return (response.DataContract);
        }

        /// <summary>
        /// Same sequence as AddAttachedImages, but the whole list goes to the service in one
        /// request, so a retry resends the entire list.
        /// </summary>
        public bool AddAttachedImagesToMultipleProfessionalServices(ProfessionalServiceAttachedImagesDataContractList request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            // Repairs before binding, for the same reason as in AddAttachedImages.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            // Bound to the repaired proxy; on retry, ServiceRepair rebinds this method name onto
            // each replacement.
            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.AddAttachedImagesToMultipleProfessionalServices,
                new Infrastructure.DataContract.Message.Request<ProfessionalServiceAttachedImagesDataContractList>
                { DataContract = request }, true);

            // A context lost during the call turns any service answer into false.
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.CheckIsVigilanceOffline"/>
        /// to access <see cref="IProfessionalService.CheckIsVigilanceOffline"/>.
        /// </summary>
        public bool CheckIsVigilanceOffline()
        {
            // False from an inactive context cannot be told apart from the service reporting that
            // vigilance is online.
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            // Runs first so the method group below binds to a live, non-faulted proxy.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            // The service signature expects a wrapped request even with no input, so an
            // EmptyDataContract is sent as the payload.
            var response =
                ServiceRepair<IProfessionalService>.Execute(
                    ref _client, _container, _client.CheckIsVigilanceOffline,
                    new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>
                    { DataContract = new Infrastructure.DataContract.Common.EmptyDataContract() }, true);

            // Result is dropped if the context went inactive during the call.
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.CreateProfessionalService"/>
        /// to access <see cref="IProfessionalService.CreateProfessionalService"/>.
        /// </summary>
        public ProfessionalServiceDataContract CreateProfessionalService(ProfessionalServiceDataContract request)
        {
            // Null here means the context was inactive; a caller cannot distinguish it from a null
            // payload returned by the service.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // Replaces a faulted proxy before the delegate below captures _client.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.CreateProfessionalService,
                new Infrastructure.DataContract.Message.Request<ProfessionalServiceDataContract>
                { DataContract = request }, true);

            // The service may already have created the record, but the created contract is not
            // returned when the context became inactive meanwhile.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.DeleteProfessionalService"/>
        /// to access <see cref="IProfessionalService.DeleteProfessionalService"/>.
        /// </summary>
        public void DeleteProfessionalService(Guid uniqueId)
        {
            // The method is void, so an inactive context gives the caller no indication that
            // nothing was deleted.
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            // Same repair-before-bind order as the other operations.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            // Only the id is sent, wrapped in a DataContractBase. throwException is false, so if
            // all three attempts fail, the ServiceCallException is swallowed and the caller gets
            // no signal.
            ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.DeleteProfessionalService,
                new Infrastructure.DataContract.Message.Request<DataContractBase>
                { DataContract = new DataContractBase { UniqueId = uniqueId } }, false);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.DetachImages"/>
        /// to access <see cref="IProfessionalService.DetachImages"/>.
        /// </summary>
        public void DetachImages(ProfessionalServiceAttachedImagesDataContract request)
        {
            // Void method: an inactive context silently skips the detach.
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            // Repairs before the method group is bound.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            // throwException false means a ServiceCallException on all three attempts is
            // swallowed, and the default result is discarded.
            ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.DetachImages,
                new Infrastructure.DataContract.Message.Request<ProfessionalServiceAttachedImagesDataContract>
                { DataContract = request }, false);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.GetDrugUtilizationReviewAlerts"/>
        /// to access <see cref="IProfessionalService.GetDrugUtilizationReviewAlerts"/>.
        /// </summary>
        public DURAlertsInfoContract GetDrugUtilizationReviewAlerts(PrescriptionServiceDataContract request)
        {
            // Null signals an inactive context, not an absence of alerts.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // Repairs a faulted proxy before binding.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            // Failures of the ServiceCallException type are retried, and the last one is rethrown
            // after three attempts.
            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.GetDrugUtilizationReviewAlerts,
                new Infrastructure.DataContract.Message.Request<PrescriptionServiceDataContract>
                { DataContract = request }, true);

            // Alerts fetched while the context went inactive are discarded.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.GetMonographCount"/>
        /// to access <see cref="IProfessionalService.GetMonographCount"/>.
        /// </summary>
        public MonographCountResultDataContract GetMonographCount(MonographDIN request)
        {
            // Null is returned without calling the service when the context is inactive.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // Must precede the Execute call so the delegate targets the repaired proxy.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.GetMonographCount,
                new Infrastructure.DataContract.Message.Request<MonographDIN>
                { DataContract = request }, true);

            // Drops the count result if the context was lost during the call.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Follows the same gated, repaired and retried sequence as the other reads.
        /// </summary>
        public ProfessionalServiceInputDataContract GetProfessionalServiceInput(ProfessionalServiceInputParamDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // Repairs a faulted proxy first.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.GetProfessionalServiceInput,
                new Infrastructure.DataContract.Message.Request<ProfessionalServiceInputParamDataContract>
                { DataContract = request }, true);

            // Result is discarded if the context changed to inactive mid-call.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.GetProfessionalServices"/>
        /// to access <see cref="IProfessionalService.GetProfessionalServices"/>.
        /// </summary>
        public ProfessionalServicesDataContract GetProfessionalServices(GetProfessionalServicesDataContract request)
        {
            // Null for an inactive context, before any service traffic.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // Repairs before binding _client.GetProfessionalServices.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.GetProfessionalServices,
                new Infrastructure.DataContract.Message.Request<GetProfessionalServicesDataContract>
                { DataContract = request }, true);

            // Second gate: the fetched list is dropped if the context went inactive.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.GetProfessionalServicesCount"/>
        /// to access <see cref="IProfessionalService.GetProfessionalServicesCount"/>.
        /// </summary>
        public int GetProfessionalServicesCount(Guid uniqueId)
        {
            // Zero for an inactive context is indistinguishable from a real count of zero returned
            // by the service.
            if (!_userContextSensitive.IsActive)
            {
                return 0;
            }

            // Repairs before the method group captures _client.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            // Only the id is sent, wrapped in a DataContractBase as in Read and Delete.
            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.GetProfessionalServicesCount,
                new Infrastructure.DataContract.Message.Request<DataContractBase>
                { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            // A count fetched while the context went inactive is replaced by 0.
            if (!_userContextSensitive.IsActive)
            {
                return 0;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.GetRxVigilanceSessionKey"/>
        /// to access <see cref="IProfessionalService.GetRxVigilanceSessionKey"/>.
        /// </summary>
        public SessionKeyDataContract GetRxVigilanceSessionKey(SessionKeyType request)
        {
            // No session key is requested at all while the context is inactive.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // Replaces a faulted proxy before binding.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            // The enum value itself is the request payload, wrapped like any other data contract.
            var response =
                ServiceRepair<IProfessionalService>.Execute(
                    ref _client, _container, _client.GetRxVigilanceSessionKey,
                    new Infrastructure.DataContract.Message.Request<SessionKeyType> { DataContract = request }, true);

            // A key obtained after the context went inactive is not handed back.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.ReadAttachedImages"/>
        /// to access <see cref="IProfessionalService.ReadAttachedImages"/>.
        /// </summary>
        public FileInfoDataContract[] ReadAttachedImages(ReadAttachedImageParameterDataContract request)
        {
            // Null, not an empty array, is returned for an inactive context.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // Repairs first so the delegate binds to a usable proxy.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.ReadAttachedImages,
                new Infrastructure.DataContract.Message.Request<ReadAttachedImageParameterDataContract>
                { DataContract = request }, true);

            // Image metadata fetched during a context change is discarded.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.ReadProfessionalService"/>
        /// to access <see cref="IProfessionalService.ReadProfessionalService"/>.
        /// </summary>
        public ProfessionalServiceDataContract ReadProfessionalService(Guid uniqueId)
        {
            // Null for an inactive context; a caller cannot tell this apart from a missing record
            // returned as null.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // Repairs before binding _client.ReadProfessionalService.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            // Builds a DataContractBase carrying only the id as the lookup key.
            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.ReadProfessionalService,
                new Infrastructure.DataContract.Message.Request<DataContractBase>
                { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            // Second gate after the call.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.RequestCompleteDrugUtilizationReview"/>
        /// to access <see cref="IProfessionalService.RequestCompleteDrugUtilizationReview"/>.
        /// </summary>
        public DURDataContract RequestCompleteDrugUtilizationReview(CompleteDURRequestDataContract request)
        {
            // The three DUR requests share one pattern and differ only in request type and service
            // method.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // Repairs a faulted proxy before binding.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.RequestCompleteDrugUtilizationReview,
                new Infrastructure.DataContract.Message.Request<CompleteDURRequestDataContract>
                { DataContract = request }, true);

            // A review result obtained while the context went inactive is dropped.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.RequestCustomDrugUtilizationReview"/>
        /// to access <see cref="IProfessionalService.RequestCustomDrugUtilizationReview"/>.
        /// </summary>
        public DURDataContract RequestCustomDrugUtilizationReview(DURRequestDataContract request)
        {
            // Null for an inactive context, before any call.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // Same repair-before-bind order.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.RequestCustomDrugUtilizationReview,
                new Infrastructure.DataContract.Message.Request<DURRequestDataContract>
                { DataContract = request }, true);

            // Discards the custom review if the context was lost mid-call.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.RequestPartialDrugUtilizationReview"/>
        /// to access <see cref="IProfessionalService.RequestPartialDrugUtilizationReview"/>.
        /// </summary>
        public DURDataContract RequestPartialDrugUtilizationReview(PartialDURRequestDataContract request)
        {
            // Null when the context is inactive.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // Repairs before the delegate captures _client.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.RequestPartialDrugUtilizationReview,
                new Infrastructure.DataContract.Message.Request<PartialDURRequestDataContract>
                { DataContract = request }, true);

            // Drops the partial review if the context changed during the call.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return (response.DataContract);
        }

        /// <summary>
        /// Represents an implementation of <see cref="IProfessionalServiceSimpleClient.UpdateProfessionalService"/>
        /// to access <see cref="IProfessionalService.UpdateProfessionalService"/>.
        /// </summary>
        public Guid UpdateProfessionalService(ProfessionalServiceDataContract request)
        {
            // Guid.Empty serves as the inactive-context result.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repairs a faulted proxy before binding.
            ServiceRepair<IProfessionalService>.AutoRepair(ref _client, _container, false);

            // The full contract is sent; a retry resends it to a new proxy.
            var response = ServiceRepair<IProfessionalService>.Execute(
                ref _client, _container, _client.UpdateProfessionalService,
                new Infrastructure.DataContract.Message.Request<ProfessionalServiceDataContract>
                { DataContract = request }, true);

            // The update may have reached the service, but Guid.Empty is returned if the context
            // went inactive meanwhile.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Only the UniqueId of the returned contract is handed back; its other fields are
            // dropped.
            return (response.DataContract.UniqueId);
        }

        #endregion

        #region ISimpleClientUpdatableUserContext Members

        /// <summary>
        /// Resets the user context.
        /// </summary>
        public void ResetUserContext()
        {
            // Only an Opened proxy is closed and replaced. A Faulted one is left for AutoRepair on
            // the next call, and other states are left untouched. The cast throws if the proxy
            // does not implement ICommunicationObject.
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();

                // Re-resolves, so the next operation works with the newly resolved proxy rather
                // than the closed one.
                InitializeClient();
            }
        }

        #endregion
    }
}
