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
    /// <summary>
    /// Reads the issuer endpoints and settings from the configuration file of the running
    /// program (App.config).
    /// </summary>
    public class ApplicationConfigurationReader : ConfigurationReader
    {
        protected override System.Configuration.Configuration OpenConfiguration()
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Adds to the two issuers of the base the client endpoints named after the other channel
        /// types (MixedCertificate, NoSecurity), which the client token handlers use. The base
        /// caches the dictionary it returns, so the added endpoints are read once as well.
        /// </summary>
        protected override Dictionary<SecurityChannelType, IEndpointConfiguration> ReadIssuer()
        {
            var issuers = base.ReadIssuer();
            var serviceModel = (ServiceModelSectionGroup)Reader.SectionGroups["system.serviceModel"];
            var endpoints = serviceModel.Client.Endpoints.Cast<ChannelEndpointElement>().ToList();

            foreach (var channelType in new[] { SecurityChannelType.MixedCertificate, SecurityChannelType.NoSecurity })
            {
                // Same rule as the base: the first endpoint whose name matches, ignoring case.
                var endpoint = endpoints.FirstOrDefault(e => e.Name != null &&
                    e.Name.Equals(channelType.ToString(), StringComparison.InvariantCultureIgnoreCase));
                if (endpoint == null || issuers.ContainsKey(channelType))
                {
                    continue;
                }

                issuers[channelType] = new EndpointConfiguration(CreateBinding(endpoint), CreateAddress(endpoint));
            }

            return issuers;
        }

        private Binding CreateBinding(ChannelEndpointElement endpoint)
        {
            if (endpoint.Binding == SslOffloadBinding.BindingName)
            {
                return new SslOffloadBinding
                {
                    BindingType = BindingType.UserName,
                    SecurityMode = endpoint.Address.Scheme == "https" ? SecurityMode.Transport : SecurityMode.None
                };
            }

            // The binding type named by the endpoint, with its named binding configuration applied.
            var bindingCollection = BindingsSection.GetSection(Reader)[endpoint.Binding];
            var binding = (Binding)Activator.CreateInstance(bindingCollection.BindingType);
            var bindingConfiguration = bindingCollection.ConfiguredBindings.FirstOrDefault(b => b.Name == endpoint.BindingConfiguration);
            if (bindingConfiguration != null)
            {
                bindingConfiguration.ApplyConfiguration(binding);
            }

            return binding;
        }

        private EndpointAddress CreateAddress(ChannelEndpointElement endpoint)
        {
            // The IssuerIdentity setting is the DNS identity of the issuer, as for the base endpoints.
            var issuerIdentity = Reader.AppSettings.Settings["IssuerIdentity"];
            return IsSslOffloadBinding || issuerIdentity == null
                ? new EndpointAddress(endpoint.Address)
                : new EndpointAddress(endpoint.Address, EndpointIdentity.CreateDnsIdentity(issuerIdentity.Value));
        }
    }
}
