/*
 * Declares pricing policy search in two overloads over the same criteria type.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface IPriceCodeSearchController
    {
        void SearchPricingPolicies(PricingPolicySearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<PricingPolicyDataContract>> callback, bool direct);
        /// <summary>
        /// This overload has no callback or direct flag and returns the aggregate result directly.
        /// </summary>
        AggregateSearchResultDataContract<PricingPolicyDataContract> SearchPricingPolicies(PricingPolicySearchCriteriaDataContract searchCriteria);
    }
}
