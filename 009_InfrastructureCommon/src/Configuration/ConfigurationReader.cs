/*
 * Reads the security token issuer endpoints from a configuration that subclasses open, and turns
 * them into binding-and-address pairs keyed by channel type. The Issuers property is the entry
 * point. Under a static lock it builds the dictionary once through ReadIssuer and afterwards
 * returns the cached one. It also restores IsSslOffloadBinding from a static flag, so each reader
 * instance reports the same mode. ReadIssuer needs a system.serviceModel section with two client
 * endpoints named after UsernameSecurityService and IssuedTokenSecurityService, and picks the SSL
 * offload binding or WS2007HttpBinding from the username endpoint's binding name.
 * EndpointConfiguration pairs a binding with an address.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using Infrastructure.Common.CustomBinding;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Common.Configuration
{
    public abstract class ConfigurationReader : IConfigurationReader
    {
        private static readonly object LockIssuers = new object();
        /// <summary>
        /// Shared by every instance and subclass, so the first reader to load issuers decides the
        /// result that all later readers get.
        /// </summary>
        private static Dictionary<SecurityChannelType, IEndpointConfiguration> _issuers;
        /// <summary>
        /// Static copy of the offload mode kept beside _issuers, so instances that never ran
        /// ReadIssuer can still set their own IsSslOffloadBinding from the cache.
        /// </summary>
        private static bool _issuersSslOffload;
        private System.Configuration.Configuration _reader;

        protected abstract System.Configuration.Configuration OpenConfiguration();

        /// <summary>
        /// Opens the configuration on first use and reuses it afterwards; OpenConfiguration runs
        /// again only if it returned null.
        /// </summary>
        protected System.Configuration.Configuration Reader => _reader ?? (_reader = OpenConfiguration());

        public Dictionary<SecurityChannelType, IEndpointConfiguration> Issuers
        {
            get
            {
                lock (LockIssuers)
                {
                    // The null check and the build both run inside the lock, so concurrent first
                    // callers wait for one build instead of reading the configuration in parallel.
                    if (_issuers == null)
                        return ReadIssuer();
                    IsSslOffloadBinding = _issuersSslOffload;
                    return _issuers;
                }
            }
        }

        public bool IsSslOffloadBinding { get; set; }

        protected virtual Dictionary<SecurityChannelType, IEndpointConfiguration> ReadIssuer()
        {
            var appSettings = Reader.AppSettings.Settings;

            if (!(Reader.SectionGroups["system.serviceModel"] is ServiceModelSectionGroup serviceModel))
                throw new CommunicationException("There's no issuer in configuration file for establishing security");

            var endpoints = serviceModel.Client.Endpoints;

            if (endpoints.Count == 0)
                throw new CommunicationException("There's no issuer in configuration file for establishing security");

            // Endpoint names are matched to the enum names ignoring case; unnamed endpoints are
            // skipped, and when several match, the first one wins.
            var endpointUsernameForSecurityToken = endpoints.Cast<ChannelEndpointElement>().FirstOrDefault(endpoint =>
                endpoint.Name != null && endpoint.Name.Equals(SecurityChannelType.UsernameSecurityService.ToString(),
                    StringComparison.InvariantCultureIgnoreCase));
            var endpointIssuedTokenSecurityService = endpoints.Cast<ChannelEndpointElement>().FirstOrDefault(endpoint =>
                endpoint.Name != null && endpoint.Name.Equals(SecurityChannelType.IssuedTokenSecurityService.ToString(), StringComparison.InvariantCultureIgnoreCase));

            if (endpointUsernameForSecurityToken == null || endpointIssuedTokenSecurityService == null)
                throw new CommunicationException("There's no issuer in configuration file for establishing security");

            // The mode depends only on the username endpoint's binding name, compared exactly and
            // case-sensitively, yet it decides the binding for both issuers.
            IsSslOffloadBinding = endpointUsernameForSecurityToken.Binding == "sslOffloadBinding";
            _issuersSslOffload = IsSslOffloadBinding;
            if (IsSslOffloadBinding)
            {
                var securityMode = endpointUsernameForSecurityToken.Address.Scheme == "https" ? SecurityMode.Transport : SecurityMode.None;

                _issuers = new Dictionary<SecurityChannelType, IEndpointConfiguration>
                {
                    {
                        SecurityChannelType.UsernameSecurityService,
                        new EndpointConfiguration(
                            new SslOffloadBinding
                            {
                                BindingType = BindingType.UserName, SecurityMode = securityMode
                            },
                            new EndpointAddress(endpointUsernameForSecurityToken.Address))
                    },
                    {
                        SecurityChannelType.IssuedTokenSecurityService,
                        new EndpointConfiguration(
                            new SslOffloadBinding
                            {
                                BindingType = BindingType.IssuedToken, SecurityMode = securityMode
                            },
                            new EndpointAddress(endpointIssuedTokenSecurityService.Address))
                    }
                };
            }
            else
            {
                // Each WS2007HttpBinding is built from its endpoint's named binding configuration,
                // and both addresses carry a DNS identity taken from the IssuerIdentity app
                // setting.
                _issuers = new Dictionary<SecurityChannelType, IEndpointConfiguration>
                {
                    {
                        SecurityChannelType.UsernameSecurityService,
                        new EndpointConfiguration(
                            new WS2007HttpBinding(endpointUsernameForSecurityToken.BindingConfiguration),
                            new EndpointAddress(endpointUsernameForSecurityToken.Address,
                                EndpointIdentity.CreateDnsIdentity(appSettings["IssuerIdentity"].Value)))
                    },
                    {
                        SecurityChannelType.IssuedTokenSecurityService,
                        new EndpointConfiguration(
                            new WS2007HttpBinding(endpointIssuedTokenSecurityService.BindingConfiguration),
                            new EndpointAddress(endpointIssuedTokenSecurityService.Address,
                                EndpointIdentity.CreateDnsIdentity(appSettings["IssuerIdentity"].Value)))
                    }
                };
            }

            return _issuers;
        }
    }

    public class EndpointConfiguration : IEndpointConfiguration
    {
        public EndpointConfiguration(Binding binding, EndpointAddress endpointAddress)
        {
            Binding = binding;
            EndpointAddress = endpointAddress;
        }

        public Binding Binding { get; private set; }
        /// <summary>
        /// Unlike Binding, the address can be replaced after construction.
        /// </summary>
        public EndpointAddress EndpointAddress { get; set; }
    }
}
