using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Infrastructure.Cache;
using Infrastructure.Cache.Redis;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;
using Unity.Resolution;

namespace Infrastructure.Proxy
{
    public static class PharmacyLinkClientProxyBuilder
    {
        /// <summary>
        /// Cache key whose value lists service hosts separated by '-'; only the last host in that
        /// list is used.
        /// </summary>
        private static string PharmacyLinkTaskServiceKeyName
        {
            get
            {
                return "CYVIVEX:NodeCouncil:PharmacyLinkTaskService";
            }
        }
        public static IPharmacyLinkService GetPharmacyLinkService(IUserContext userContext)
        {
            SimpleServiceCredentialProvider credentialProvider = new SimpleServiceCredentialProvider(userContext);
            var result = GlobalContainer.Unity.Resolve<IPharmacyLinkService>(new DependencyOverride<IServiceCredentialProvider>(credentialProvider));

            var endPointAddressClient = result as IEndPointAddress;
            if (endPointAddressClient == null)
                return result;

            // Fallback that stays in effect when caching is on but the cache is null, the key is
            // absent, or the value holds only '-' characters.
            var address = "127.0.0.1:8092";


            if (RedisConnectionHelper.IsUsingCache())
            {
                var cache = GlobalContainer.Unity.Resolve<ICache>();
                if(cache != null && cache.KeyExists(PharmacyLinkTaskServiceKeyName))
                {
                    // RemoveEmptyEntries drops the blanks around stray dashes, so "-hostB-" still
                    // yields "hostB". A value with no dash becomes a single entry used whole.
                    string[] services = cache.GetKeyValue<string>(PharmacyLinkTaskServiceKeyName).Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (services.Any())
                    {
                        address = services.Last() + ":8092";
                    }
                }
            }
            else
            {
                // Without the cache, the service is assumed to run on this machine, reached
                // through its IPv4 address.
                address = GetLocalIpAddress() + ":8092";
            }
            

            // AbsolutePath excludes any query or fragment, so those parts of the configured
            // address are not carried over.
            endPointAddressClient.EndPointAddress = new EndpointAddress(string.Format("{0}://{1}{2}", endPointAddressClient.EndPointAddress.Uri.Scheme, address, endPointAddressClient.EndPointAddress.Uri.AbsolutePath));
            return result;
        }


        /// <summary>
        /// Takes the first IPv4 (InterNetwork) address in DNS order and skips IPv6 entries; it
        /// returns loopback when the host has no IPv4 address.
        /// </summary>
        private static string GetLocalIpAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            return "127.0.0.1";
        }
    }

    /// <summary>
    /// Channel client whose three operations each pass the channel method and request to the base
    /// ExecuteOneWay.
    /// </summary>
    class PharmacyLinkServiceClient : CredentialChannel<IPharmacyLinkServiceClientChannel>, IEndPointAddress, IPharmacyLinkService, IRequestResponseService
    {
        public PharmacyLinkServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        /// <summary>
        /// Reads and writes the channel's endpoint address directly, which is what lets the builder
        /// redirect this client.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get
            {
                return this.Endpoint.Address;
            }
            set
            {
                this.Endpoint.Address = value;
            }
        }
        public void CdmConfigurationChanged(Request<ConfigurationChanged> request)
        {
            ExecuteOneWay(Channel.CdmConfigurationChanged, request);
        }

        public void InvalidateStore(Request<short> request)
        {
            ExecuteOneWay(Channel.InvalidateStore, request);
        }

        public void TasksAvailable(Request<EmptyDataContract> request)
        {
            ExecuteOneWay(Channel.TasksAvailable, request);
        }
    }

    /// <summary>
    /// Wraps a container-resolved service so callers pass plain values. Every call is silently
    /// skipped while the user context is inactive.
    /// </summary>
    public class PharmacyLinkServiceSimpleClient : IPharmacyLinkServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        private IPharmacyLinkService _client;
        private readonly IUnityContainer _container;
        private readonly IUserContextSensitive _userContextSensitive;

        public PharmacyLinkServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();
            if (_client == null)
            {
                InitializeClient();
            }
        }

        private void InitializeClient()
        {
            _client = _container.Resolve<IPharmacyLinkService>();
        }

        /// <summary>
        /// Casts the wrapped client, so a resolved service that lacks IEndPointAddress throws
        /// InvalidCastException here.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get
            {
                return ((IEndPointAddress)_client).EndPointAddress;
            }
            set
            {
                ((IEndPointAddress)_client).EndPointAddress = value;
            }
        }


        public void CdmConfigurationChanged(ConfigurationChanged request)
        {
            // An inactive context drops the notification with no error or return value, so callers
            // cannot tell it was not sent.
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            _client.CdmConfigurationChanged(request);
        }

        public void InvalidateStore(short request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            _client.InvalidateStore(request);
        }

        public void TasksAvailable()
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            // The service takes a request object even for this parameterless notification, so an
            // empty contract is sent.
            _client.TasksAvailable(new EmptyDataContract());
        }


        /// <summary>
        /// Only an opened client is closed and replaced by a freshly resolved one, so later calls
        /// pick up the current context. A client in any other state, such as faulted, is kept
        /// unchanged. The cast throws if the service is not a communication object.
        /// </summary>
        public void ResetUserContext()
        {
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();
                InitializeClient();
            }
        }
    }
}
