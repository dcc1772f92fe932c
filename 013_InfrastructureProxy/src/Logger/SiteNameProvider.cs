/*
 * Supplies a site name for log entries and caches it in static members, refreshing it at most once
 * an hour. A refresh first asks the configuration service from the global Unity container, but
 * only when that client and two related services are registered. If that gives nothing, it uses
 * the host of the first WCF client endpoint bound to "UsernameSecurityServiceBinding". Next it
 * tries a matching endpoint on a service whose name contains "WSTrustServiceContract", and finally
 * it falls back to "Unknown".
 */
using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel.Configuration;
using Infrastructure.DataContract.Enum;
using ConfigurationProperty = Infrastructure.DataContract.Enum.ConfigurationProperty;
using Infrastructure.Interface;
using Unity;

namespace Infrastructure.Proxy.Logger
{
    public static class SiteNameProvider
    {
        #region Methods
        /// <summary>
        /// NextUpdate starts at DateTime.MinValue, so the first call always refreshes. After a
        /// refresh the name stays fixed for an hour of local time, even when the result was
        /// "Unknown".
        /// </summary>
        public static string GetSiteName()
        {
            if (NextUpdate < DateTime.Now)
            {
                // SiteName is cleared first so that each fallback below runs only when the steps
                // before it found no name.
                SiteName = null;

                try
                {
                    var container = Common.GlobalContainer.Unity;

                    if (CheckRegistration(container))
                    {
                        var result =
                            container.Resolve<IPharmacyCdmServiceSimpleClient>().ReadConfiguration(new DataContract.CDM.ReadConfigurationDataContract
                            {
                                UniqueId = ConfigurationProperty.SiteName
                            });

                        // A null result or an empty value leaves SiteName null, which hands the
                        // lookup to the configuration fallback.
                        if (result != null && !string.IsNullOrEmpty(result.Value))
                        {
                            SiteName = result.Value;
                        }
                    }
                }
                catch (Exception)
                {
                    SiteName = null;
                }

                // Find SiteName in configuration if not found yet
                if (SiteName == null)
                {
                    try
                    {
                        var clientSection = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
                        // The client endpoints are checked first. The services section is read
                        // only when no client endpoint uses this binding.
                        var channelEndpoint = clientSection?.Endpoints.Cast<ChannelEndpointElement>().FirstOrDefault(c => c.BindingConfiguration == "UsernameSecurityServiceBinding");

                        if (channelEndpoint != null)
                        {
                            // Address.Host keeps only the host name and drops the scheme, port and
                            // path of the endpoint address.
                            SiteName = channelEndpoint.Address.Host;
                        }
                        else
                        {
                            var servicesSection = (ServicesSection)ConfigurationManager.GetSection("system.serviceModel/services");

                            if (servicesSection?.Services != null)
                            {
                                var service = servicesSection.Services.Cast<ServiceElement>().FirstOrDefault(s => s.Name.Contains("WSTrustServiceContract"));

                                if (service != null)
                                {
                                    var serviceEndpoint = service.Endpoints.Cast<ServiceEndpointElement>().FirstOrDefault(c => c.BindingConfiguration == "UsernameSecurityServiceBinding");

                                    if (serviceEndpoint != null)
                                    {
                                        SiteName = serviceEndpoint.Address.Host;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        SiteName = null;
                    }
                }

                // Ultimately, if the name of the site is still not found, we set it to "Unknown".
                if (SiteName == null)
                {
                    SiteName = "Unknown";
                }

                // The refresh time is moved forward whatever the outcome, including "Unknown" or
                // an exception caught above.
                NextUpdate = DateTime.Now.AddHours(1);
            }

            return SiteName;
        }

        /// <summary>
        /// All three registrations must exist. A null container or any missing registration skips
        /// the service lookup.
        /// </summary>
        private static bool CheckRegistration(IUnityContainer container)
        {
            return container != null &&
                container.IsRegistered<IPharmacyCdmServiceSimpleClient>() &&
                container.IsRegistered<IPharmacyCdmService>() &&
                container.IsRegistered<Infrastructure.Common.Interfaces.IServiceCredentialProvider>();
        }
        #endregion

        #region Properties
        private static string SiteName { get; set; }
        /// <summary>
        /// Local time of the next allowed refresh. Starting at MinValue forces a refresh on the
        /// first call.
        /// </summary>
        private static DateTime NextUpdate = DateTime.MinValue;
        #endregion
    }
}
