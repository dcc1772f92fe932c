/*
 * Assembles pack details for pricing and third-party lookups by calling a controller that is
 * created only on first use. Read fills a search result with the pack's prices, quantity prices,
 * acquisition and unit costs, and supplier and fee data. Each controller read hands its data to a
 * callback that sets a local or a result field. The other methods return a single code or an array
 * for a pack, or null when the controller finds nothing.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Common.Helpers;
using Pharmacy.Presentation.Controller;
using System;
using System.Linq;
using Infrastructure.DataContract.Common;

namespace Pharmacy.Presentation.Helpers
{
    public class PackSearchHelper
    {
        /// <summary>
        /// The factory runs on the first access to Controller, and the same instance is reused
        /// afterwards.
        /// </summary>
        private readonly Lazy<IPackSearchHelperController> _controller;
        private IPackSearchHelperController Controller { get { return _controller.Value; } }

        public PackSearchHelper(Func<IPackSearchHelperController> controller)
        {
            _controller = new Lazy<IPackSearchHelperController>(controller);
        }

        public PackSearchResultDataContract Read(Guid packUniqueId,
                                                 DateTime? serviceDate,
                                                 decimal packSize,
                                                 PackUnitDataContract quantityPackUnit,
                                                 PriceType defaultCostBase,
                                                 ConfigurationDataContract defaultAacConfiguration)
        {
            var result = new PackSearchResultDataContract
                         {
                             UniqueId = packUniqueId,
                             QuantityPack = packSize,
                             QuantityPackUnit = quantityPackUnit
                         };

            // A missing service date means today in UTC. The same date is used for the price read
            // and for both cost calculations.
            var date = serviceDate.HasValue ? serviceDate.Value : DateTime.UtcNow.Date;

            // Results arrive through callbacks, and the fields are checked right after each call,
            // so each callback needs to have run by the time its call returns.
            Controller.ReadAllPrice(new ReadPriceForDateDataContract
                                    {
                                        PackUniqueId = packUniqueId,
                                        PackSize = packSize,
                                        Date = date
                                    },
                                    p => result.Price = p);

            PriceByQuantityDataContract[] priceByQuantityRes = null;

            Controller.ReadAllPriceByQuantity(packUniqueId,
                                              (p) =>
                                              {
                                                  priceByQuantityRes = p;
                                              });

            if (priceByQuantityRes != null)
            {
                result.PriceByQuantity = priceByQuantityRes;
            }

            // With no price, AcquisitionCost and UnitCost keep their defaults. The acquisition
            // cost uses the given AAC configuration, and the unit cost uses the caller's cost
            // base.
            if (result.Price != null)
            {
                result.AcquisitionCost = PriceHelper.GetPrice(result.Price, PriceType.Aac, date, defaultAacConfiguration);
                result.UnitCost = PriceHelper.GetPrice(result.Price, defaultCostBase, date);
            }

            ProductPackDataContract productPack = null;
            Controller.ReadProductPack(new ReadProductPackDataContract { PackUniqueId = packUniqueId },
                                       p => productPack = p);

            // When no product pack is found, the fee, markup and supplier fields are left unset.
            if (productPack != null)
            {
                result.FeeCode = productPack.FeeCode;
                result.FeeSession = productPack.FeeSession;
                result.Markup = productPack.Markup;
                result.SupplierUniqueId = productPack.SupplierUniqueId;
            }

            return result;
        }

        public string ReadPackThirdPartyCoverage(Guid packUniqueId, Guid thirdPartyUniqueId, Guid productUniqueId, DateTime date)
        {
            var response = Controller.ReadPackThirdPartyCoverage(new ReadPackCoveragesDataContract
            {
                Date = date,
                ThirdPartiesUniqueId = new[] { thirdPartyUniqueId },
                ProductUniqueId = productUniqueId,
                PackUniqueId = packUniqueId
            });

            if (response == null || !response.Any())
                return null;

            // Only one third party is requested, so only the first entry's pack code is used.
            return response[0].ThirdPartyPackCode;
        }

        public string ReadThirdPartySupplier(Guid supplierUniqueId, Guid thirdPartyUniqueId)
        {
            ThirdPartySupplierDataContract supplierCodeResponse = null;
            // The method returns null when the callback supplies no supplier; otherwise it returns
            // that supplier's code.
            Controller.ReadThirdPartySupplier(new ReadThirdPartySupplierDataContract
            {
                SupplierUniqueId = supplierUniqueId,
                ThirdPartyUniqueId = thirdPartyUniqueId
            }, (p) => supplierCodeResponse = p);

            if (supplierCodeResponse == null)
                return null;

            return supplierCodeResponse.SupplierCode;
        }

        public ProductThirdPartyProgramDataContract[] ReadAllProductThirdPartyProgramsByProductPackAndThirdParty(Guid packUniqueId)
        {
            // The third party is fixed to Ramq, so the caller supplies only the pack.
            return Controller.ReadAllProductThirdPartyProgramsByProductPackAndThirdParty(new ReadPackThirdPartyCoverageDataContract { PackUniqueId = packUniqueId, ThirdPartyUniqueId = ConstantUniqueIds.RamqThirdPartyUniqueId});
        }
    }
}
