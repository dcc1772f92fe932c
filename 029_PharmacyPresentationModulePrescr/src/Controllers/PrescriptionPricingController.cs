/*
 * Prices prescriptions and reads their coverage by relaying requests to the CDM and prescription
 * services. Most public methods do no work themselves. Each one hands its argument, a private
 * worker and the caller's callback to the QueueableController at the same index as that method's
 * name in the static list. ReadSupplier and HasSpecialConsideration are the exceptions and run
 * directly on the calling thread. Service clients come from factory delegates that are invoked
 * when a call needs them. The helper used by SetPrices is created lazily.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Helper;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionPricingController : IPrescriptionPricingController
    {
        /// <summary>
        /// Each index matches the position of a name in this list, and every public method uses a
        /// hard-coded index. Reordering or inserting names therefore silently sends calls to the
        /// wrong queue. The list is static, so every instance of this controller shares these
        /// queues.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList("PrescriptionPricingController.GetCompoundPricing",
                "PrescriptionPricingController.GetPricing",
                "PrescriptionPricingController.GetPackCoverages",
                "PrescriptionPricingController.CheckIfProductIsPpb",
                "PrescriptionPricingController.SearchPricingPolicies",
                "PrescriptionPricingController.SetPrices",
                "PrescriptionPricingController.CalculateRxPrice",
                "PrescriptionPricingController.GetPricingDetails");


        /// <summary>
        /// The helper factory is not run when the controller is constructed, so building a
        /// controller that never calls SetPrices does not create a helper.
        /// </summary>
        private readonly Lazy<PrescriptionControllerHelper> _controllerHelper;

        private PrescriptionControllerHelper ControllerHelper => _controllerHelper.Value;

        /// <summary>
        /// These are factories rather than client instances, so each service call obtains its
        /// client through the delegate at the moment of the call.
        /// </summary>
        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionClient;

        public PrescriptionPricingController(Func<PrescriptionControllerHelper> controllerHelper, Func<IPharmacyCdmServiceSimpleClient> cdmClient, Func<IPrescriptionServiceSimpleClient> prescriptionClient)
        {
            _controllerHelper = new Lazy<PrescriptionControllerHelper>(controllerHelper);
            CdmClient = cdmClient;
            PrescriptionClient = prescriptionClient;
        }

        public void GetCompoundPricing(List<PrescriptionCompoundCompositionDataContract> compositions,
            Action<Dictionary<Guid, PriceDataContract[]>> callback)
        {
            QueueableControllers[0].Enqueue(compositions, GetCompoundPricing, callback);
        }

        /// <summary>
        /// The method returns an empty dictionary when compositions is null, and it skips items
        /// whose pack id is Guid.Empty. Prices already attached to an item are reused; a service
        /// read happens only for items without them.
        /// </summary>
        private Dictionary<Guid, PriceDataContract[]> GetCompoundPricing(IEnumerable<PrescriptionCompoundCompositionDataContract> compositions)
        {
            Dictionary<Guid, PriceDataContract[]> pricings = new Dictionary<Guid, PriceDataContract[]>();

            if (compositions != null)
            {
                foreach (PrescriptionCompoundCompositionDataContract item in
                         compositions.Where(c => c.ProductPackUniqueId != Guid.Empty))
                {
                    // The first item for a pack wins. For compositions A (no prices), A (with
                    // prices) and an empty-guid item, the result holds one entry for A, filled
                    // from the CDM read.
                    if (!pricings.ContainsKey(item.ProductPackUniqueId)) 
                    {
                        if (item.Prices == null)
                        {
                            // Prices are read for today's UTC date and the item's own supplier.
                            pricings.Add(item.ProductPackUniqueId, CdmClient().ReadAllPricesWithDefaultAac(new ReadPriceForDateDataContract()
                            {
                                Date = DateTime.UtcNow.Date,
                                PackUniqueId = item.ProductPackUniqueId,
                                SupplierUniqueId = item.SupplierUniqueId
                            }));
                        }
                        else
                        {
                            pricings.Add(item.ProductPackUniqueId, item.Prices);
                        }
                    }
                }
            }

            return pricings;
        }

        public void GetPricing(ReloadPricingParam param, Action<ReloadPricingResult> callback)
        {
            QueueableControllers[1].Enqueue(param, ReloadPricing, callback);
        }

        /// <summary>
        /// PricesByQuantity starts as an empty array, so callers get an empty array instead of null
        /// both when there is no pack id and when the service returns null. With no pack id, the
        /// method also returns empty Prices without contacting the service.
        /// </summary>
        public ReloadPricingResult ReloadPricing(ReloadPricingParam param)
        {
            var result = new ReloadPricingResult() {PricesByQuantity = new PriceByQuantityDataContract[] { }};
            if (!param.ProductPackUniqueId.HasValue)
            {
                result.Prices = new PriceDataContract[] { };
                return result;
            }
            
            // One client instance serves both reads below. A missing date falls back to today's
            // UTC date.
            var cdmClient = CdmClient();
            var date = param.Date == null ? DateTime.UtcNow.Date : param.Date.Value;

            result.Prices = cdmClient.ReadAllPricesWithDefaultAac(new ReadPriceForDateDataContract()
            {
                Date = date,
                PackUniqueId = param.ProductPackUniqueId.Value,
                SupplierUniqueId = param.SupplierUniqueId
            });

            // Quantity prices are read by pack only, without the date or supplier used for Prices.
            PriceByQuantityDataContract[] pricesByQuantity = cdmClient.ReadAllPriceByQuantity(param.ProductPackUniqueId.Value);

            if (pricesByQuantity != null)
            {
                result.PricesByQuantity = pricesByQuantity;
            }

            return result;
        }

        public void GetPackCoverages(PrescriptionServiceDataContract prescriptionServiceDataContract, Action<Dictionary<Guid, List<PackCoverageDataContract>>> callback)
        {
            QueueableControllers[2].Enqueue(prescriptionServiceDataContract, GetPackCoverages, callback);
        }

        /// <summary>
        /// The method builds one entry per distinct pack, each filled by a separate coverage read.
        /// A null contract yields an empty dictionary.
        /// </summary>
        protected Dictionary<Guid, List<PackCoverageDataContract>> GetPackCoverages(PrescriptionServiceDataContract prescriptionServiceDataContract)
        {
            var dictionary = new Dictionary<Guid, List<PackCoverageDataContract>>();

            if (prescriptionServiceDataContract == null)
            {
                return dictionary;
            }

            // When ServiceDate is null, GetValueOrDefault yields DateTime's default value rather
            // than today.
            var prescriptionDate = prescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.GetValueOrDefault();

            // A compound with a null Composition is treated like a plain product and uses the
            // service's own pack. That single pack is skipped when it is Guid.Empty.
            if (prescriptionServiceDataContract.Common.Compound == null || prescriptionServiceDataContract.Common.Compound.Composition == null)
            {
                if (prescriptionServiceDataContract.Common.ProductPackUniqueId != Guid.Empty)
                {
                    dictionary.Add(prescriptionServiceDataContract.Common.ProductPackUniqueId, this.LoadProductCoverages(prescriptionServiceDataContract.Common.ProductPackUniqueId, prescriptionDate));
                }

                return dictionary;
            }

            foreach (var compositionItem in prescriptionServiceDataContract.Common.Compound.Composition)
            {
                // Empty pack ids are skipped, and so are repeats, so a compound listing the same
                // pack twice triggers one read for it.
                if (compositionItem.ProductPackUniqueId == Guid.Empty || dictionary.ContainsKey(compositionItem.ProductPackUniqueId))
                {
                    continue;
                }

                dictionary.Add(compositionItem.ProductPackUniqueId, this.LoadProductCoverages(compositionItem.ProductPackUniqueId, prescriptionDate));
            }

            return dictionary;
        }

        protected List<PackCoverageDataContract> LoadProductCoverages(Guid packUniqueId, DateTime date)
        {
            ReadPackCoveragesDataContract coverages = new ReadPackCoveragesDataContract()
            {
                PackUniqueId = packUniqueId,
                Date = date
            };

            // Invoke() is the same call as CdmClient(). The returned coverages are copied into a
            // new List.
            return CdmClient.Invoke().ReadPackCoverages(coverages).ToList();
        }

        public void CheckIfProductIsPpb(ProductIsPpbParam param, Action<bool> callback)
        {
            QueueableControllers[3].Enqueue(param, CheckIfProductIsPpb, callback);
        }

        private bool CheckIfProductIsPpb(ProductIsPpbParam param)
        {
            // The && short-circuits, so the PPB price check reaches the service only when a
            // coverage for the given third party was found.
            return ProductHasCoverageForSpecificThirdParty(param) && ProductIsPpb(param);
        }

        private bool ProductHasCoverageForSpecificThirdParty(ProductIsPpbParam param)
        {
            var result = false;
            // An empty pack id returns false without calling the service.
            if (param.ProductPackUniqueId != Guid.Empty)
            {
                var filter = new ReadProductCoveragesDataContract
                {
                    ProductOrPackUniqueIdType = ReadProductCoveragesDataContract.UniqueIdType.Product,
                    ProductOrPackUniqueId = param.ProductPackUniqueId,
                    Date = param.ServiceDate.GetValueOrDefault(DateTime.Today),
                    ThirdPartiesUniqueId = new[] { param.ThirdPartyUniqueId }
                };

                var coverages = CdmClient().ReadProductCoverages(filter);
                // A null coverage result counts as no coverage, as does an empty one.
                if (coverages != null)
                {
                    result = coverages.Any();
                }
            }

            return result;
        }

        private bool ProductIsPpb(ProductIsPpbParam param)
        {
            return CdmClient().IsRamqPpbPrice(new ReadPriceForDateDataContract
            {
                Date = param.ServiceDate ?? DateTime.UtcNow.Date,
                PackUniqueId = param.ProductPackUniqueId
            });
        }

        public void SearchPricingPolicies(PricingPolicySearchCriteriaDataContract dataContract, Action<AggregateSearchResultDataContract<PricingPolicyDataContract>> callback)
        {
            QueueableControllers[4].Enqueue(dataContract, SearchPricingPolicies, callback);
        }

        private AggregateSearchResultDataContract<PricingPolicyDataContract> SearchPricingPolicies(PricingPolicySearchCriteriaDataContract dataContract)
        {
            return PrescriptionClient().SearchPricingPolicies(dataContract);
        }

        public void SetPrices(ReadAllPriceForDatesParam param, Action<List<PricingProductDataContract>> callback)
        {
            // Creating the method group reads ControllerHelper, so the lazy helper is created on
            // the calling thread by the first SetPrices call, before anything is queued.
            QueueableControllers[5].Enqueue(param, ControllerHelper.SetPrices, callback);
        }

        public void CalculateRxPrice(PricingCalculationDataContract dataContract, Action<PricingCalculationResultDataContract> callback)
        {
            QueueableControllers[6].Enqueue(dataContract, CalculateRxPrice, callback);
        }

        private PricingCalculationResultDataContract CalculateRxPrice(PricingCalculationDataContract dataContract)
        {
            return PrescriptionClient().CalculateRxPrice(dataContract);
        }

        /// <summary>
        /// This call is not queued; it blocks the caller until the CDM service answers.
        /// </summary>
        public SupplierDataContract ReadSupplier(Guid supplierUniqueId)
        {
            return CdmClient().ReadSupplier(supplierUniqueId);
        }

        public void GetPricingDetails(Guid prescriptionServiceUniqueId, Action<PricingDetailsDataContract> callback)
        {
            QueueableControllers[7].Enqueue(prescriptionServiceUniqueId, GetPricingDetails, callback);
        }

        private PricingDetailsDataContract GetPricingDetails(Guid prescriptionServiceUniqueId)
        {
            return PrescriptionClient().GetPricingDetails(prescriptionServiceUniqueId);
        }

        public bool HasSpecialConsideration(CompoundingTypeDataContract compoundingType, CompoundingDetailDataContract compoundingDetail, ThirdPartyGroup type)
        {
            // Like ReadSupplier, this runs synchronously. Each call builds a new helper around a
            // freshly obtained CDM client.
            CompoundSpecialConsiderationHelper helper = new CompoundSpecialConsiderationHelper(CdmClient());
            return helper.CompoundHasSpecialConsideration(compoundingType, compoundingDetail, type);
        }
    }
}
