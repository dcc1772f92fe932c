/*
 * Reads pricing, coverage, supplier and product pack data from the pharmacy CDM service. The
 * callback-style methods run the read synchronously and pass the result straight to the callback.
 * The other methods return the service result directly, and every call obtains a client from the
 * factory.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using System;

namespace Pharmacy.Presentation.Controller
{
    public class PackSearchHelperController : IPackSearchHelperController
    {
        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;
        public PackSearchHelperController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

        public void ReadAllPrice(ReadPriceForDateDataContract dataContract, Action<PriceDataContract[]> callback)
        {
            // The null-conditional skips the whole invocation, argument included, so a null
            // callback means the service is never called.
            callback?.Invoke(ReadAllPrice(dataContract));
        }

        private PriceDataContract[] ReadAllPrice(ReadPriceForDateDataContract dataContract)
        {
            // Prices come from the service read that applies a default AAC, and no further
            // filtering happens here.
            return CdmClient().ReadAllPricesWithDefaultAac(dataContract);
        }

        public void ReadAllPriceByQuantity(Guid packUniqueId, Action<PriceByQuantityDataContract[]> callback)
        {
            callback?.Invoke(ReadAllPriceByQuantity(packUniqueId));
        }

        private PriceByQuantityDataContract[] ReadAllPriceByQuantity(Guid packUniqueId)
        {
            return CdmClient().ReadAllPriceByQuantity(packUniqueId);
        }

        /// <summary>
        /// Unlike the neighbouring reads, this returns the coverage array to the caller instead of
        /// using a callback.
        /// </summary>
        public PackCoverageDataContract[] ReadPackThirdPartyCoverage(ReadPackCoveragesDataContract dataContract)
        {
            return CdmClient().ReadPackCoverages(dataContract);
        }
        public void ReadThirdPartySupplier(ReadThirdPartySupplierDataContract dataContract, Action<ThirdPartySupplierDataContract> callback)
        {
            callback?.Invoke(ReadThirdPartySupplier(dataContract));
        }
        private ThirdPartySupplierDataContract ReadThirdPartySupplier(ReadThirdPartySupplierDataContract dataContract)
        {
            return CdmClient().ReadThirdPartySupplier(dataContract);
        }
        /// <summary>
        /// As with the price reads, the pack is fetched only when a callback is supplied.
        /// </summary>
        public void ReadProductPack(ReadProductPackDataContract dataContract, Action<ProductPackDataContract> callback)
        {
            callback?.Invoke(ReadProductPack(dataContract));
        }

        private ProductPackDataContract ReadProductPack(ReadProductPackDataContract dataContract)
        {
            return CdmClient().ReadProductPack(dataContract);
        }

        public ProductThirdPartyProgramDataContract[] ReadAllProductThirdPartyProgramsByProductPackAndThirdParty(ReadPackThirdPartyCoverageDataContract dataContract)
        {
            return CdmClient().ReadAllProductThirdPartyProgramsByProductPackAndThirdParty(dataContract);
        } 
    }
}
