/*
 * Wraps an IHelpService resolved from the Unity container so that help URL lookups follow the user
 * context. Each call returns null without contacting the service when IsActive is false, lets
 * ServiceRepair check the proxy held in the ref field, and executes the operation. It returns null
 * again if the context became inactive during the call. Unlike the group wrapper, message
 * contracts pass in and out as they are, with no Request or Response envelope, and the trailing
 * flag given to Execute is false.
 */
using Infrastructure.Interface;
using Unity;
using System.ServiceModel;
using Infrastructure.Common.Context;
using Pharmacy.DataContract.Help;

namespace Infrastructure.Proxy
{
    // ReSharper disable once InconsistentNaming
    public class HelpServiceSimpleClient : IHelpServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        private IHelpService _client;

        private readonly IUnityContainer _container;

        private readonly IUserContextSensitive _userContextSensitive;

        public HelpServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            _userContextSensitive = container.Resolve<IUserContextSensitive>();
            if (_client == null)
                InitializeClient();
        }

        private void InitializeClient()
        {
            _client = _container.Resolve<IHelpService>();
        }

        #region IEndPointAddress

        public EndpointAddress EndPointAddress
        {
            get { return ((IEndPointAddress)_client).EndPointAddress; }
            set { ((IEndPointAddress)_client).EndPointAddress = value; }
        }

        #endregion

        #region IHelpService

        public HelpServiceAllUrlContractResponse GetAllHelpUrls(HelpServiceMessageContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<IHelpService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IHelpService>.Execute<HelpServiceMessageContract, HelpServiceAllUrlContractResponse>(ref _client, _container, _client.GetAllHelpUrls, request, false);

            // A response that arrives after the context went inactive is discarded.
            if (!_userContextSensitive.IsActive) return null;
            
            return response;
        }

        public HelpServiceMessageContractResponse GetHelpUrl(HelpServiceMessageContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            
            ServiceRepair<IHelpService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IHelpService>.Execute<HelpServiceMessageContract, HelpServiceMessageContractResponse>(ref _client, _container, _client.GetHelpUrl, request, false);
            
            if (!_userContextSensitive.IsActive) return null;
            
            return response;
        }

        #endregion

        public void ResetUserContext()
        {
            // A proxy that is not Opened is kept as is; an open one is closed and replaced by a
            // fresh resolve.
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();
                InitializeClient();
            }
        }
    }
}
