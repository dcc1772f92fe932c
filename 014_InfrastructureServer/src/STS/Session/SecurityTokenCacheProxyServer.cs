using System;
using System.Collections.Generic;
using System.Configuration;
using System.IdentityModel.Configuration;
using System.IdentityModel.Tokens;
using System.ServiceModel.Configuration;
using System.Xml;
using Infrastructure.Proxy;
using Infrastructure.Server.Interface.Session;
using System.Linq;

namespace Infrastructure.Server.STS.Session
{    
    /// <summary>
    /// Facade over the distributed session security token cache. The token cache is behind a distributed application tier on a farm
    /// of security token cache machines. This facade is configured (via web.config)
    /// to make calls to the cache from the STS on behalf of the proxies. The proxy itself is not aware of this.
    /// </summary>    
    public class SecurityTokenCacheProxyServer : SessionSecurityTokenCache
    {
        string cacheServiceAddress;        

        public override void LoadCustomConfiguration(XmlNodeList nodelist)
        {
            // Configuration must contain at least one child element, and only the first one is
            // read.
            if ((nodelist == null) || (nodelist.Count == 0))
            {
                throw new ConfigurationErrorsException("No child config element found under <sessionSecurityTokenCache>.");
            }

            var element = nodelist.Item(0) as XmlElement;
            if ((element == null) || (element.LocalName != "cacheServiceEndpoint"))
            {
                throw new ConfigurationErrorsException("First child config element under <sessionSecurityTokenCache> is expected to be <cacheServiceEndpoint>.");
            }

            // The address is cleared first, so a failed reload does not keep the value from an
            // earlier configuration.
            cacheServiceAddress = null;

            if (element.Attributes["name"] != null)
            {
                cacheServiceAddress = element.Attributes["name"].Value; 
            }            
            else
            {
                throw new ConfigurationErrorsException("<cacheServiceAddress> is expected to contain a 'name' attribute.");
            }
        }

        /// <summary>
        /// A new connection is opened for each cache operation and disposed of once that operation
        /// ends.
        /// </summary>
        private IConnectionProxy<IServerSecurityTokenCache> GetProxy()
        {
            //Non http channel needs to be used as the net named pipe channel supports psk without a nested contract like the net tcp channel.
            return new NonHttpConnectionHelper<IServerSecurityTokenCache>().ConnectToService(cacheServiceAddress);
        }                

        public override void AddOrUpdate(SessionSecurityTokenCacheKey key, SessionSecurityToken value, System.DateTime expiryTime)
        {
            using (var proxy = GetProxy())
            {
                // The context id and key generation travel as strings, since UniqueId is turned
                // into text for the remote call; a null key generation is sent as null.
                proxy.Call.AddOrUpdate(key.EndpointId, SessionSecurityUtil.GetContextIdString(key),
                                                    SessionSecurityUtil.GetKeyGenerationString(key), value, expiryTime);
            }
        }
               
        public override IEnumerable<SessionSecurityToken> GetAll(string endpointId, UniqueId contextId)
        {            
            // The result is returned before the proxy is disposed, so the remote call is finished
            // by the time the connection closes.
            using (var proxy = GetProxy())
            {
                //proxy will convert the session security token to session security token DC and back
                return proxy.Call.GetAll(endpointId, SessionSecurityUtil.GetContextIdString(contextId));
            }
                
        }

        public override SessionSecurityToken Get(SessionSecurityTokenCacheKey key)
        {
            using (var proxy = GetProxy())
            {
                //proxy will convert the session security token to session security token DC and back
                return proxy.Call.Get(key.EndpointId, SessionSecurityUtil.GetContextIdString(key), SessionSecurityUtil.GetKeyGenerationString(key));
            }

        }

        public override void RemoveAll(string endpointId, UniqueId contextId)
        {
            using (var proxy = GetProxy())
            {
                proxy.Call.RemoveAll(endpointId, SessionSecurityUtil.GetContextIdString(contextId));
            }
        }

        public override void RemoveAll(string endpointId)
        {
            using (var proxy = GetProxy())
            {
                proxy.Call.RemoveAll(endpointId);
            }
        }

        public override void Remove(SessionSecurityTokenCacheKey key)
        {
            using (var proxy = GetProxy())
            {
                proxy.Call.Remove(key.EndpointId, SessionSecurityUtil.GetContextIdString(key),
                                  SessionSecurityUtil.GetKeyGenerationString(key));
            }
        }        
    }	
}
