/*
 * Gets pricing quotes and reads product packs by forwarding each request unchanged to the pharmacy
 * CDM service client, which is obtained from the factory on every call. Results are returned
 * directly, with no caching or queuing.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using System;

namespace Pharmacy.Presentation.Controller
{
    public class PriceQuoteController : IPriceQuoteController
    {
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;

        public PriceQuoteController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
        }
        public PricingQuoteResultsDataContract GetQuote(PricingQuoteDataContract request)
        {
            return _pharmacyCdmClientFactory().GetQuote(request);
        }

        public ProductPackDataContract ReadProductPack(ReadProductPackDataContract dataContract)
        {
            return _pharmacyCdmClientFactory().ReadProductPack(dataContract);
        }
    }
}
