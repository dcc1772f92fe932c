/*
 * Client-side wrapper for the group service that resolves an IGroupService proxy from the Unity
 * container and ties each call to the user context. Every group operation first checks
 * IUserContextSensitive.IsActive and lets ServiceRepair examine the proxy held in the ref field.
 * It then runs the call through ServiceRepair.Execute with the argument wrapped in a Request, and
 * checks IsActive again before unwrapping the Response. ResetUserContext closes an open proxy and
 * resolves a new one, so later calls and EndPointAddress use whatever the field then holds.
 */
using Infrastructure.Interface;
using Unity;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.Common.Context;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Group;

namespace Infrastructure.Proxy
{
    // ReSharper disable once InconsistentNaming
    public class GroupServiceSimpleClient : IGroupServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Passed by ref to ServiceRepair in every call, so the helper can swap in another proxy;
        /// ResetUserContext also replaces it.
        /// </summary>
        private IGroupService _client;

        private readonly IUnityContainer _container;

        private readonly IUserContextSensitive _userContextSensitive;

        public GroupServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            // Resolved once here and consulted both before and after every remote call.
            _userContextSensitive = container.Resolve<IUserContextSensitive>();
            if (_client == null)
                InitializeClient();
        }

        private void InitializeClient()
        {
            _client = _container.Resolve<IGroupService>();
        }

        #region IEndPointAddress

        public EndpointAddress EndPointAddress
        {
            // The resolved proxy must also implement IEndPointAddress, otherwise the cast throws
            // InvalidCastException.
            get { return ((IEndPointAddress)_client).EndPointAddress; }
            set { ((IEndPointAddress)_client).EndPointAddress = value; }
        }

        #endregion



        #region IGroupService
        public Guid CreateGroup(GroupDataContract request)
        {
            // An inactive context skips the call entirely and yields Guid.Empty, which callers
            // must read as no group created.
            if (!_userContextSensitive.IsActive) return default(Guid);
            
            ServiceRepair<IGroupService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IGroupService>.Execute<Request<GroupDataContract>, Response<DataContractBase>>(ref _client, _container,
                _client.CreateGroup, new Request<GroupDataContract>{DataContract = request}, true);

            // Checked again after the round trip: if the context went inactive while waiting, the
            // result is dropped and Guid.Empty returned.
            if (!_userContextSensitive.IsActive) return default(Guid);
            
            // Only the new group's id is taken from the DataContractBase in the response.
            return response.DataContract.UniqueId;
        }

        public GroupsDataContract GetAllGroups()
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<IGroupService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IGroupService>.Execute<Request<EmptyDataContract>, Response<GroupsDataContract>>(ref _client, _container,
                _client.GetAllGroups, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            // Same post-call check as CreateGroup, but null is the inactive result here.
            if (!_userContextSensitive.IsActive) return null;
            
            return response.DataContract;
        }

        public IEnumerable<GroupDataContract> GetPatientGroups(Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<IGroupService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IGroupService>.Execute<Request<Guid>, Response<IEnumerable<GroupDataContract>>>(ref _client, _container,
                _client.GetPatientGroups, new Request<Guid> {DataContract = request}, true);

            if (!_userContextSensitive.IsActive) return null;
            
            return response.DataContract;
        }

        public GroupDataContract ReadGroup(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<IGroupService>.AutoRepair(ref _client, _container, false);
            // The Guid is wrapped in a DataContractBase with only UniqueId set, because the
            // operation takes Request<DataContractBase> rather than a raw id.
            var response = ServiceRepair<IGroupService>.Execute<Request<DataContractBase>, Response<GroupDataContract>>(ref _client, _container,
                _client.ReadGroup, new Request<DataContractBase> {DataContract = new DataContractBase {UniqueId = uniqueId}}, true);

            if (!_userContextSensitive.IsActive) return null;
            
            return response.DataContract;
        }

        public AggregateSearchResultDataContract<GroupSearchResultDataContract> SearchGroup(
            SearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IGroupService>.AutoRepair(ref _client, _container, false);
            var response =
                ServiceRepair<IGroupService>.Execute<Request<SearchCriteriaDataContract>,
                    Response<AggregateSearchResultDataContract<GroupSearchResultDataContract>>>(ref _client, _container,
                    _client.SearchGroup, new Request<SearchCriteriaDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }
        #endregion IGroupService

        public void ResetUserContext()
        {
            // Only an Opened proxy is closed and replaced; a null field or a proxy in any other
            // state is left untouched.
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();
                // Resolving again gives the next call a new proxy instead of the closed one.
                InitializeClient();
            }
        }
    }
}
