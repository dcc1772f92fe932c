/*
 * Declares the price and coverage reads used around pack selection: list prices for a date, prices
 * by quantity for a pack, third-party coverages and the third-party supplier, the product pack,
 * and third-party programs for a pack and a third party. Prices, the supplier and the product pack
 * come back through callbacks. Coverages and programs are returned directly.
 */
using Infrastructure.DataContract.CDM;
using System;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Search helper Interface containing all the methods regarding Search
    /// </summary>
    public interface IPackSearchHelperController
    {
        /// <summary>
        /// Read all ListPrice
        /// </summary>
        /// <param name="dataContract">The price read request</param>
        void ReadAllPrice(ReadPriceForDateDataContract dataContract, Action<PriceDataContract[]> callback);

        /// <summary>
        /// Read PriceByQuantities
        /// </summary>
        /// <param name="packUniqueId">PackUniqueId</param>
        void ReadAllPriceByQuantity(Guid packUniqueId, Action<PriceByQuantityDataContract[]> callback);

        /// <summary>
        /// Read PackThirdPartyCoverage
        /// </summary>
        /// <param name="dataContract">The pack coverages read request</param>
        PackCoverageDataContract[] ReadPackThirdPartyCoverage(ReadPackCoveragesDataContract dataContract);

        /// <summary>
        /// Read third party supplier by ThirdParty
        /// </summary>
        /// <param name="dataContract">The third party supplier read request</param>
        void ReadThirdPartySupplier(ReadThirdPartySupplierDataContract dataContract, Action<ThirdPartySupplierDataContract> callback);

        /// <summary>
        /// Read the product pack for the selected product.
        /// </summary>
        /// <param name="readProductPackDataContract">The product pack read request data contract.</param>
        /// <param name="callback">Receives the product pack.</param>
        void ReadProductPack(ReadProductPackDataContract readProductPackDataContract, Action<ProductPackDataContract> callback);

        /// <summary>
        /// Returns synchronously like ReadPackThirdPartyCoverage, but it takes a
        /// ReadPackThirdPartyCoverageDataContract, not the ReadPackCoveragesDataContract that
        /// method uses, so the two requests are not interchangeable.
        /// </summary>
        ProductThirdPartyProgramDataContract[] ReadAllProductThirdPartyProgramsByProductPackAndThirdParty(ReadPackThirdPartyCoverageDataContract dataContract);
    }
}
