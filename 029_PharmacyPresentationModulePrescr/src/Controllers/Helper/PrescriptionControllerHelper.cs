/*
 * Fills in missing prices on pricing products and reads health professionals and their
 * establishments through the CDM client, caching results in memory for the life of this helper.
 * SetPrices edits the given products in place and picks the first available source for each one:
 * the matching compound composition entry, then the caller's price dictionary, then a service
 * call. Health professionals are cached in a plain list. Establishments are cached in a
 * ListCacheManager that is created lazily. When the service returns no establishments, a
 * placeholder entry is stored so that professional is queried only once.
 */
using Infrastructure.Common.CacheManager;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Module.Prescription.Common;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Helper
{
    public class PrescriptionControllerHelper : IPrescriptionControllerHelper
    {
        /// <summary>
        /// The client factory is invoked again for every remote call rather than held as a single
        /// client.
        /// </summary>
        private readonly Func<IPharmacyCdmServiceSimpleClient> _cdmClient;
        private readonly Lazy<ListCacheManager<HealthProfessionalEstablishmentDataContract>> _cacheHealthProfessionalEstablishments;
        /// <summary>
        /// Searched linearly by UniqueId. Only non-null results are added and nothing is ever
        /// removed, so an unknown id goes back to the service on every call.
        /// </summary>
        private readonly List<HealthProfessionalDataContract> _getHealthProfessionalCache = new List<HealthProfessionalDataContract>();

        public PrescriptionControllerHelper(
            Func<IPharmacyCdmServiceSimpleClient> cdmClient, Func<ListCacheManager<HealthProfessionalEstablishmentDataContract>> healthProfessionalEstablishmentCacheFactory)
        {
            _cdmClient = cdmClient;
            _cacheHealthProfessionalEstablishments = new Lazy<ListCacheManager<HealthProfessionalEstablishmentDataContract>>(healthProfessionalEstablishmentCacheFactory);
        }

        public List<PricingProductDataContract> SetPrices(ReadAllPriceForDatesParam param)
        {
            // With no product list, the method returns null and makes no service calls.
            if (param.PricingProducts == null)
                return null;

            foreach (var pricingProduct in param.PricingProducts)
            {
                // Products that already have prices, or that have an empty pack id, are left
                // untouched.
                if (pricingProduct.Prices == null && pricingProduct.PackUniqueId != Guid.Empty)
                {
                    // SingleOrDefault throws if more than one composition entry has the same pack
                    // id. A null composition means no compound match.
                    var compound = param.CompoundComposition == null ? null : param.CompoundComposition.SingleOrDefault(c => c.ProductPackUniqueId == pricingProduct.PackUniqueId);

                    if (compound != null && compound.Prices != null)
                    {
                        pricingProduct.Prices = compound.Prices;
                        continue;
                    }

                    // The caller's price dictionary is consulted only when a compound entry
                    // matched. A pack that has no composition entry goes straight to the service,
                    // even if the dictionary holds prices for it.
                    if (compound != null && param.Prices != null && param.Prices.ContainsKey(compound.ProductPackUniqueId))
                    {
                        pricingProduct.Prices = param.Prices[compound.ProductPackUniqueId];
                        continue;
                    }

                    // Without a service date, prices are read for today's local date with the time
                    // stripped.
                    pricingProduct.Prices = _cdmClient().ReadAllPricesWithDefaultAac(new ReadPriceForDateDataContract { Date = param.ServiceDate ?? DateTime.Now.Date, PackUniqueId = pricingProduct.PackUniqueId, SupplierUniqueId = pricingProduct.SupplierUniqueId });
                }
            }

            // The same list instance is returned, now holding the prices that were assigned.
            return param.PricingProducts;
        }

        public HealthProfessionalDataContract GetHealthProfessional(Guid healthProfessionalUniqueId)
        {
            var cache = _getHealthProfessionalCache.FirstOrDefault(i => i.UniqueId == healthProfessionalUniqueId);

            if (cache != null) { return cache; }

            cache = _cdmClient().ReadHealthProfessional(healthProfessionalUniqueId);

            if (cache != null)
            {
                _getHealthProfessionalCache.Add(cache);
            }

            return cache;
        }

        protected ListCacheManager<HealthProfessionalEstablishmentDataContract> CacheHealthProfessionalEstablishments
        {
            get { return _cacheHealthProfessionalEstablishments.Value; }
        }

        /// <summary>
        /// Establishments are served from the shared cache when any entry for this professional
        /// exists; otherwise they are read once from the service and the result is cached.
        /// </summary>
        public EstablishmentDataContract[] ReadAllAssociatedEstablishment(Guid healthProfessionalUniqueId)
        {
            var hpEstablishments = CacheHealthProfessionalEstablishments.List.Where(hpEst => hpEst.HealthProfessionalUniqueId == healthProfessionalUniqueId).ToArray();

            if (!hpEstablishments.Any())
            {
                hpEstablishments = _cdmClient().ReadAllHealthProfessionalEstablishments(healthProfessionalUniqueId);

                // If the service returns nothing, a placeholder holding only the professional id
                // is cached instead. The filter above then finds an entry next time, and the
                // service is not queried again.
                if (hpEstablishments.Any())
                {
                    CacheHealthProfessionalEstablishments.AddRange(hpEstablishments);
                }
                else
                {
                    // Ajout fictif d'un HealthProfessionalEstablishmentDataContract afin de scruter une seule fois la BD
                    CacheHealthProfessionalEstablishments.AddRange(new List<HealthProfessionalEstablishmentDataContract>() { new HealthProfessionalEstablishmentDataContract() { HealthProfessionalUniqueId = healthProfessionalUniqueId } });
                }
            }

            // Entries whose Establishment is null, including the placeholder, are dropped. A
            // professional with no establishments therefore gets an empty array, both on the first
            // call and on later cached calls.
            return hpEstablishments.Where(item => item.Establishment != null).Select(i => i.Establishment).ToArray();
        }
    }
}
