/*
 * Declares a blocking price quote request and a blocking product pack read.
 * IPackSearchHelperController declares the same ReadProductPackDataContract read in callback form.
 */
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Controller
{
    public interface IPriceQuoteController
    {
        PricingQuoteResultsDataContract GetQuote(PricingQuoteDataContract request);

        /// <summary>
        /// Read the product pack for the selected product.
        /// </summary>
        /// <param name="dataContract">The product pack read request data contract.</param>
        /// <returns>The product pack.</returns>
        ProductPackDataContract ReadProductPack(ReadProductPackDataContract dataContract);
    }
}
