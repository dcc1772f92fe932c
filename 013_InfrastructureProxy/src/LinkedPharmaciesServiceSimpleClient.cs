/*
 * Wraps a container-resolved ILinkedPharmaciesService so that each lookup runs only while the user
 * context is active. The lookups are external providers, patient detail and summary, prescription
 * files, and linked pharmacy and patient searches. Every public call follows the same sequence:
 * check IUserContextSensitive.IsActive, let ServiceRepair.AutoRepair act on the client field, send
 * the payload wrapped in a Request through ServiceRepair.Execute, check IsActive again, and unwrap
 * DataContract from the Response. The _client field is shared by all calls and is passed by
 * reference to the repair helpers, so they can replace it. ResetUserContext also replaces it,
 * closing an open channel and resolving a fresh one.
 */
using Infrastructure.Common.Context;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.USS;
using Infrastructure.Interface;
using Unity;
using Pharmacy.DataContract.USS;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    public class LinkedPharmaciesServiceSimpleClient : ILinkedPharmaciesServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Left writable because it is passed by ref to the ServiceRepair helpers and reassigned in
        /// InitializeClient; every call reads its current value.
        /// </summary>
        private ILinkedPharmaciesService _client;
        /// <summary>
        /// Kept for the wrapper's lifetime so the client can be re-resolved later and so the
        /// container can be handed to the repair helpers on each call.
        /// </summary>
        private readonly IUnityContainer _container;
        private readonly IUserContextSensitive _userContextSensitive;

        public LinkedPharmaciesServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            // Resolved once here; its IsActive flag gates every service call below, both before
            // and after the remote call.
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();
            
            // The field is still null at this point in construction, so a client is always
            // resolved before the constructor returns.
            if (_client == null)
            {
                InitializeClient();
            }
        }

        /// <summary>
        /// Asks the container for an ILinkedPharmaciesService instance; this runs at construction
        /// and again after ResetUserContext closes an opened channel.
        /// </summary>
        private void InitializeClient()
        {
            _client = _container.Resolve<ILinkedPharmaciesService>();
        }

        /// <summary>
        /// Forwards to the wrapped client, which must also implement IEndPointAddress or the cast
        /// throws InvalidCastException; the value read or written is that of whatever instance
        /// _client holds at the time.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get { return ((IEndPointAddress)_client).EndPointAddress; }
            set { ((IEndPointAddress)_client).EndPointAddress = value; }
        }

        public GetExternalProvidersResultDataContract GetExternalProviders()
        {
            // An inactive context makes the caller get null rather than an exception, and no
            // remote call or repair is attempted.
            if (!_userContextSensitive.IsActive) return null;

            // The false and true flags passed to AutoRepair and Execute are identical in every
            // method of this class; _client is passed by ref so either helper can swap the
            // instance.
            ServiceRepair<ILinkedPharmaciesService>.AutoRepair(ref _client, _container, false);

            // Execute gets the operation as a delegate built from the current _client, plus a
            // Request wrapper; this operation takes no arguments, so the payload is an empty
            // contract.
            var result = ServiceRepair<ILinkedPharmaciesService>.Execute<Request<EmptyDataContract>, Response<GetExternalProvidersResultDataContract>>(
                ref _client,
                _container,
                _client.GetExternalProviders,
                new Request<EmptyDataContract>
                {
                    DataContract = new EmptyDataContract()
                },
                true);

            // Second check: if the context stopped being active while the call was in flight, the
            // response is discarded and null returned, so no result reaches the caller after the
            // context ends.
            if (!_userContextSensitive.IsActive) return null;
            
            return result.DataContract;
        }

        public GetPatientDetailResultDataContract GetPatientDetail(GetPatientDetailParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;

            ServiceRepair<ILinkedPharmaciesService>.AutoRepair(ref _client, _container, false);

            // The caller's request object is wrapped as is; a null request simply becomes a null
            // DataContract inside the Request.
            var result = ServiceRepair<ILinkedPharmaciesService>.Execute<Request<GetPatientDetailParamDataContract>, Response<GetPatientDetailResultDataContract>>(
                ref _client,
                _container,
                _client.GetPatientDetail,
                new Request<GetPatientDetailParamDataContract>
                {
                    DataContract = request
                },
                true);

            if (!_userContextSensitive.IsActive) return null;

            return result.DataContract;
        }

        public GetPatientSummaryResultDataContract GetPatientSummary(GetPatientParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;

            ServiceRepair<ILinkedPharmaciesService>.AutoRepair(ref _client, _container, false);
            
            var result = ServiceRepair<ILinkedPharmaciesService>.Execute<Request<GetPatientParamDataContract>, Response<GetPatientSummaryResultDataContract>>(
                ref _client,
                _container,
                _client.GetPatientSummary,
                new Request<GetPatientParamDataContract>
                {
                    DataContract = request
                },
                true);

            if (!_userContextSensitive.IsActive) return null;
            
            return result.DataContract;
        }

        public GetPrescriptionFilesResultDataContract GetPrescriptionFiles(GetPrescriptionFilesParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;

            ServiceRepair<ILinkedPharmaciesService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ILinkedPharmaciesService>.Execute<Request<GetPrescriptionFilesParamDataContract>, Response<GetPrescriptionFilesResultDataContract>>(
                ref _client,
                _container,
                _client.GetPrescriptionFiles,
                new Request<GetPrescriptionFilesParamDataContract>
                {
                    DataContract = request
                },
                true);

            if (!_userContextSensitive.IsActive) return null;

            return result.DataContract;
        }

        public LinkedMembersSearchResultsDataContract SearchLinkedPharmacies(LinkedMembersSearchParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;

            ServiceRepair<ILinkedPharmaciesService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ILinkedPharmaciesService>.Execute<Request<LinkedMembersSearchParamDataContract>, Response<LinkedMembersSearchResultsDataContract>>(
                ref _client,
                _container,
                _client.SearchLinkedPharmacies,
                new Request<LinkedMembersSearchParamDataContract>
                {
                    DataContract = request
                },
                true);

            if (!_userContextSensitive.IsActive) return null;
            
            return result.DataContract;
        }

        public PatientSearchResultsDataContract SearchPatient(PatientSearchParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;

            ServiceRepair<ILinkedPharmaciesService>.AutoRepair(ref _client, _container, false);
            
            var result = ServiceRepair<ILinkedPharmaciesService>.Execute<Request<PatientSearchParamDataContract>, Response<PatientSearchResultsDataContract>>(
                ref _client,
                _container,
                _client.SearchPatient,
                new Request<PatientSearchParamDataContract>
                {
                    DataContract = request
                },
                true);

            if (!_userContextSensitive.IsActive) return null;

            return result.DataContract;
        }

        /// <summary>
        /// Only an opened channel is closed and replaced; a client in any other CommunicationState,
        /// or a null field, is left untouched. The cast requires the resolved client to implement
        /// ICommunicationObject.
        /// </summary>
        public void ResetUserContext()
        {
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();
                // The following calls then run on a newly resolved instance rather than on the
                // closed one.
                InitializeClient();
            }
        }
    }
}
