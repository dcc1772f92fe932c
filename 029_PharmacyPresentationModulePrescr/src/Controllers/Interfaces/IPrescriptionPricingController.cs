/*
 * Pricing operations for a prescription: compound pricing keyed by Guid, pack coverages, PPB
 * checks, pricing policy search, date-based prices, Rx price calculation, pricing details,
 * supplier reads and special-consideration checks. Most results arrive through callbacks.
 * ReadSupplier and HasSpecialConsideration are synchronous, and ReloadPricing is the synchronous
 * counterpart of GetPricing.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionPricingController
    {
        void GetCompoundPricing(List<PrescriptionCompoundCompositionDataContract> compositions, Action<Dictionary<Guid, PriceDataContract[]>> callback);
        void GetPricing(ReloadPricingParam param, Action<ReloadPricingResult> callback);
        /// <summary>
        /// Takes the same ReloadPricingParam as GetPricing but returns the ReloadPricingResult
        /// directly.
        /// </summary>
        ReloadPricingResult ReloadPricing(ReloadPricingParam param);
        void GetPackCoverages(PrescriptionServiceDataContract prescriptionServiceDataContract, Action<Dictionary<Guid, List<PackCoverageDataContract>>> callback);
        void CheckIfProductIsPpb(ProductIsPpbParam param, Action<bool> callback);
        void SearchPricingPolicies(PricingPolicySearchCriteriaDataContract dataContract, Action<AggregateSearchResultDataContract<PricingPolicyDataContract>> callback);
        void SetPrices(ReadAllPriceForDatesParam param, Action<List<PricingProductDataContract>> callback);
        void CalculateRxPrice(PricingCalculationDataContract dataContract, Action<PricingCalculationResultDataContract> callback);
        SupplierDataContract ReadSupplier(Guid supplierUniqueId);
        void GetPricingDetails(Guid uniqueId, Action<PricingDetailsDataContract> callback);
        /// <summary>
        /// Answers from a compounding type, a compounding detail and a ThirdPartyGroup, with no
        /// callback.
        /// </summary>
        bool HasSpecialConsideration(
            CompoundingTypeDataContract compoundingType,
            CompoundingDetailDataContract compoundingDetail,
            ThirdPartyGroup type);
    }
}
