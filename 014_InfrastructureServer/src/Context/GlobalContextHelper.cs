/*
 * Fetches reference records from the pharmacy CDM service client that each caller passes in:
 * tenants, health professionals and their licenses, list items, establishments, cards, third-party
 * configurations and product coverages. Most public Get methods do not call the client themselves.
 * Instead they pass the key, the client and a matching private Read method to
 * GlobalContextHelperBase, which decides when that reader runs. A few methods call the client
 * directly. The class keeps no state of its own, and GetTenantTimeZoneInfo also reads the current
 * user and tenant from GlobalContext.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.Server.Context
{
    public static class GlobalContextHelper
    {
        /// <summary>
        /// Calls the client directly instead of going through GlobalContextHelperBase, so every
        /// call reaches the service.
        /// </summary>
        public static TenantDataContract ReadTenant(Guid uniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return cdmService.ReadTenant(uniqueId);
        }

        public static HealthProfessionalDataContract GetHealthProfessional(Guid healthProfessionalUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            // Passing ReadHealthProfessional as a delegate keeps the service call here, while
            // GlobalContextHelperBase controls whether and when it is made.
            return GlobalContextHelperBase.GetHealthProfessional(healthProfessionalUniqueId, cdmService, ReadHealthProfessional);
        }

        /// <summary>
        /// This is the delegate target for GetHealthProfessional. The other private Read methods
        /// below follow the same pattern for their own Get method: each is one direct client call.
        /// </summary>
        private static HealthProfessionalDataContract ReadHealthProfessional(Guid healthProfessionalUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return cdmService.ReadHealthProfessional(healthProfessionalUniqueId);
        }

        public static ListItemDataContract GetListItem(Guid listItemUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return GlobalContextHelperBase.GetListItem(listItemUniqueId, cdmService, ReadListItem);
        }

        private static ListItemDataContract ReadListItem(Guid listItemUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return cdmService.ReadListItem(listItemUniqueId);
        }

        public static HealthProfessionalLicenseDataContract GetHealthProfessionalLicense(Guid healthProfessionalLicenseUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return GlobalContextHelperBase.GetHealthProfessionalLicense(healthProfessionalLicenseUniqueId, cdmService, ReadHealthProfessionalLicense);
        }

        private static HealthProfessionalLicenseDataContract ReadHealthProfessionalLicense(Guid healthProfessionalLicenseUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return cdmService.ReadHealthProfessionalLicense(healthProfessionalLicenseUniqueId);
        }

        /// <summary>
        /// This overload looks a license up by professional and license type rather than by the
        /// license's own id. Both values go to GlobalContextHelperBase, together with
        /// ReadHealthProfessionalLicenseByType as the reader.
        /// </summary>
        public static HealthProfessionalLicenseDataContract GetHealthProfessionalLicense(Guid healthProfessionalUniqueId, LicenseType licenseType, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return GlobalContextHelperBase.GetHealthProfessionalLicense(healthProfessionalUniqueId, licenseType, cdmService, ReadHealthProfessionalLicenseByType);
        }

        /// <summary>
        /// Takes no service client, so this call cannot fetch anything. It only forwards the
        /// professional id and license type to GlobalContextHelperBase.
        /// </summary>
        public static void RemoveHealthProfessionalLicense(Guid healthProfessionalUniqueId, LicenseType licenseType)
        {
            GlobalContextHelperBase.RemoveHealthProfessionalLicense(healthProfessionalUniqueId, licenseType);
        }

        /// <summary>
        /// Unlike the other readers, this one is public, so callers can reach the service directly
        /// without going through GlobalContextHelperBase. The client takes a single request
        /// contract, so the two keys are packed into one.
        /// </summary>
        public static HealthProfessionalLicenseDataContract ReadHealthProfessionalLicenseByType(Guid healthProfessionalUniqueId, LicenseType licenseType, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return cdmService.ReadHealthProfessionalLicenseByType(new HealthProfessionalReadILicenseByTypeInfoDataContract
            {
                LicenseType = licenseType,
                ProfessionalUniqueId = healthProfessionalUniqueId
            });
        }
        /// <summary>
        /// The request contract is passed to the client unchanged, and the resulting list is
        /// returned without going through GlobalContextHelperBase.
        /// </summary>
        public static List<HealthProfessionalDataContract> ReadHealthProfessionalByLicense(ReadHealthProfessionalByLicenseDataContract request, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return cdmService.ReadHealthProfessionalByLicense(request);
        }

        public static EstablishmentDataContract GetEstablishmentInputParameter(Guid establishmentUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return GlobalContextHelperBase.GetEstablishment(establishmentUniqueId, cdmService, ReadEstablishment);
        }

        private static EstablishmentDataContract ReadEstablishment(Guid establishmentUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return cdmService.ReadEstablishment(establishmentUniqueId);
        }

        public static CardDataContract GetCard(Guid cardUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return GlobalContextHelperBase.GetCard(cardUniqueId, cdmService, ReadCard);
        }

        private static CardDataContract ReadCard(Guid cardUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return cdmService.ReadCard(cardUniqueId);
        }

        /// <summary>
        /// Callers pass a plain Guid array, but ReadCards expects a GuidListDataContract. The
        /// conversion between the two happens inside GlobalContextHelperBase before it calls the
        /// reader.
        /// </summary>
        public static List<CardDataContract> GetCards(Guid[] cardUniqueIds, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return GlobalContextHelperBase.GetCards(cardUniqueIds, cdmService, ReadCards);
        }

        private static List<CardDataContract> ReadCards(GuidListDataContract cardUniqueIds, IPharmacyCdmServiceSimpleClient cdmService)
        {
            // The client returns a sequence, and ToList turns it into the List that the
            // GlobalContextHelperBase delegate signature requires.
            return cdmService.ReadListOfCards(cardUniqueIds).ToList();
        }

        public static TenantThirdPartyConfigurationDataContract GetTenantThirdPartyConfiguration(Guid tenantThirdPartyConfigurationUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return GlobalContextHelperBase.GetTenantThirdPartyConfiguration(tenantThirdPartyConfigurationUniqueId, cdmService, ReadTenantThirdPartyConfiguration);
        }

        private static TenantThirdPartyConfigurationDataContract ReadTenantThirdPartyConfiguration(Guid tenantThirdPartyConfigurationUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return cdmService.ReadTenantThirdPartyConfigurationByUniqueId(tenantThirdPartyConfigurationUniqueId);
        }

        /// <summary>
        /// Looks the configuration up by the third party's id rather than by the configuration's
        /// own unique id, as GetTenantThirdPartyConfiguration does.
        /// </summary>
        public static TenantThirdPartyConfigurationDataContract GetTenantThirdPartyConfigurationByThirdParty(Guid thirdPartyUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return GlobalContextHelperBase.GetTenantThirdPartyConfigurationByThirdParty(thirdPartyUniqueId, cdmService, ReadTenantThirdPartyConfigurationByThirdParty);
        }

        private static TenantThirdPartyConfigurationDataContract ReadTenantThirdPartyConfigurationByThirdParty(Guid thirdPartyUniqueId, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return cdmService.ReadTenantThirdPartyConfigurationByThirdParty(thirdPartyUniqueId);
        }

        public static IEnumerable<TenantThirdPartyConfigurationDataContract> GetTenantThirdPartyConfigurationForThirdParties(
            TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract dataContract, IPharmacyCdmServiceSimpleClient cdmService)
        {
            // All the filtering is carried in the request contract, which is passed through
            // unchanged to ReadTenantThirdPartyConfigurations.
            return GlobalContextHelperBase.GetTenantThirdPartyConfigurations(dataContract, cdmService, ReadTenantThirdPartyConfigurations);
        }

        private static TenantThirdPartyConfigurationDataContract[] ReadTenantThirdPartyConfigurations(
            TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract dataContract, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return cdmService.ReadAllTenantThirdPartyConfigurationByThirdParties(dataContract);
        }

        public static ProductCoverageDataContract[] GetProductCoverages(ReadProductCoveragesDataContract readProductCoveragesDataContract, IPharmacyCdmServiceSimpleClient cdmService)
        {
            return GlobalContextHelperBase.GetProductCoverages(readProductCoveragesDataContract, cdmService, ReadProductCoverages);
        }

        private static ProductCoverageDataContract[] ReadProductCoverages(ReadProductCoveragesDataContract readProductCoveragesDataContract, IPharmacyCdmServiceSimpleClient cdmService)
        {
            // Builds a new request that carries only ProductOrPackUniqueId,
            // ProductOrPackUniqueIdType and Date, so no other field of the incoming contract
            // reaches the service.
            return cdmService.ReadProductCoverages(new ReadProductCoveragesDataContract()
            {
                ProductOrPackUniqueId = readProductCoveragesDataContract.ProductOrPackUniqueId,
                ProductOrPackUniqueIdType = readProductCoveragesDataContract.ProductOrPackUniqueIdType,
                Date = readProductCoveragesDataContract.Date,
            });
        }

        /// <summary>
        /// Resolves a time zone in three steps: the current user's zone, then the tenant's
        /// configured zone, then the server's local zone.
        /// </summary>
        public static TimeZoneInfo GetTenantTimeZoneInfo(IPharmacyCdmServiceSimpleClient cdmService)
        {
            // The null-conditional operator yields null when there is no current user context, so
            // that case falls through to the tenant lookup.
            var userTimeZoneInfo = GlobalContext.CurrentUserContext?.TimeZoneInfo;
            if (userTimeZoneInfo != null)
            {
                return userTimeZoneInfo;
            }

            // Reads the tenant by the numeric id held in GlobalContext, unlike ReadTenant, which
            // uses a Guid.
            var tenant = cdmService.ReadTenantById(GlobalContext.GetTenantId());
            if (tenant == null)
            {
                // If no tenant record is found, the server's local zone is returned instead, so
                // the caller always gets a non-null value from this branch.
                return TimeZoneInfo.Local;
            }

            return tenant.TimeZone.GetTimeZoneInfo();
        }
    }
}
