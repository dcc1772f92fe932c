/*
 * Configures Unity by scanning the assemblies in the base directory whose names match given
 * prefixes and adding the registries found in them. It then maps the common helper interfaces to
 * their concrete types.
 */
using System;
using Infrastructure.Common.Context;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using UnityConfiguration;

namespace Infrastructure.Common
{
    public class CommonRegistry : UnityRegistry
    {
        public CommonRegistry()
        {
            Scan(scan =>
            {
                // The prefix match ignores case. "LaSuite" has no trailing dot, so it matches any
                // name that starts with those letters.
                scan.AssembliesInBaseDirectory((a => a.GetName().Name.StartsWith("Pharmacy.", StringComparison.InvariantCultureIgnoreCase) ||
                 a.GetName().Name.StartsWith("CDM.", StringComparison.InvariantCultureIgnoreCase)||
                 a.GetName().Name.StartsWith("Commerce.", StringComparison.InvariantCultureIgnoreCase) ||
                 a.GetName().Name.StartsWith("Infrastructure.", StringComparison.InvariantCultureIgnoreCase) ||
                 a.GetName().Name.StartsWith("Queueing.", StringComparison.InvariantCultureIgnoreCase)||
                 a.GetName().Name.StartsWith("USS.", StringComparison.InvariantCultureIgnoreCase) ||
                 a.GetName().Name.StartsWith("LaSuite", StringComparison.InvariantCultureIgnoreCase)));

                // Only registry classes from the matched assemblies are picked up; no other types
                // are registered by the scan.
                scan.ForRegistries();
            });

            // Each Register call maps an interface to the class that resolves it.
            Register<IUserContextProvider, UserContextProvider>();
            Register<ITenantProvider, TenantProvider>();

            Register<IImageProcessor, ImageProcessor>();
            Register<IValidationHelper, ValidationHelper>();
            Register<IClaimingHelper, ClaimingHelper>();
            Register<ICertificateHelper, CertificateHelper>();
            Register<ISlackUtility, SlackUtility>();
        }
    }
}
