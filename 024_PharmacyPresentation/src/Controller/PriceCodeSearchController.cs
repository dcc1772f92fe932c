/*
 * Searches pricing policies through the prescription service, either by handing the request and a
 * callback to a shared SearchController slot or by calling the service directly and returning the
 * result. The callback overload passes the synchronous overload as the work to run, so both paths
 * end in the same service call.
 */
using System.Collections.Generic;
using System.Windows;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.DataContract;

namespace Pharmacy.Presentation.Controller
{
    public class PriceCodeSearchController : IPriceCodeSearchController
    {
        /// <summary>
        /// The client factory is invoked on every call rather than kept as a client instance.
        /// </summary>
        protected readonly System.Func<IPrescriptionServiceSimpleClient> PrescriptionClient;
        #region search Controller

        public PriceCodeSearchController(
            System.Func<IPrescriptionServiceSimpleClient> prescriptionClient)
        {
            PrescriptionClient = prescriptionClient;
        }

        /// <summary>
        /// Static, so this one slot is shared by every instance of this class.
        /// </summary>
        private static readonly List<SearchController> SearchControllers = SearchController.InitList(1);

        

        public void SearchPricingPolicies(PricingPolicySearchCriteriaDataContract searchCriteria,
                                          System.Action<AggregateSearchResultDataContract<PricingPolicyDataContract>>
                                              callback, bool direct)
        {
            const int searchPricingPolicies = 0;
            SearchControllers[searchPricingPolicies].Search(searchCriteria, SearchPricingPolicies, callback,
                direct);
        }
        public AggregateSearchResultDataContract<PricingPolicyDataContract> SearchPricingPolicies(
            PricingPolicySearchCriteriaDataContract searchCriteria)
        {
            return PrescriptionClient().SearchPricingPolicies(searchCriteria);
        }
        #endregion
    }
}
