/*
 * Runs third-party special consideration and category searches against the CDM service through two
 * static pools shared by every instance. A two-slot SearchController list serves the
 * direct-or-callback searches, and a three-slot QueueableController list serves queued reads. Each
 * public callback method picks its slot with a local constant and passes a same-named method as
 * the work, which makes one synchronous service call. Special consideration searches can go
 * through either pool, and the two paths keep separate slots. CancelAllSearch cancels every slot
 * of both pools.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;

namespace Pharmacy.Presentation.Controller
{
    public class SpecialConsiderationSearchController : ISpecialConsiderationSearchController
    {
        protected readonly System.Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        public SpecialConsiderationSearchController(System.Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

        #region Search Third Party Special Consideration
        /// <summary>
        /// Slot 0 serves SearchSpecialCondition and slot 1 serves SearchCategoryThirdParty; the
        /// constants in those methods must stay within the count passed here.
        /// </summary>
        private static readonly List<SearchController> SearchControllers = SearchController.InitList(2);

        public void SearchSpecialCondition(
            ThirdPartySpecialConsiderationSearchCriteriaDataContract searchCriteria,
            System.Action<AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract>>
                callback, bool direct)
        {
            const int searchSpecialConditionIndex = 0;
            // The method group SearchSpecialCondition resolves to the private one-argument
            // overload, the only one that takes just the criteria.
            SearchControllers[searchSpecialConditionIndex].Search(searchCriteria, SearchSpecialCondition, callback, direct);
        }

        private AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract> SearchSpecialCondition(
            ThirdPartySpecialConsiderationSearchCriteriaDataContract searchCriteria)
        {
            return CdmClient().SearchThirdPartySpecialConsideration(searchCriteria);
        }
        #endregion

        #region Search Third Party Special Consideration
        /// <summary>
        /// Names are listed in slot order: 0 for special consideration searches, 1 for categories
        /// by parent, 2 for all parent categories. A new entry leaves the existing indexes
        /// unchanged only if it is appended.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
            "SpecialConsiderationSearchController.SearchThirdPartySpecialConsideration",
            "SpecialConsiderationSearchController.SearchCategoryThirdPartyByParentUniqueId",
            "SpecialConsiderationSearchController.ReadAllParentCategoryThirdParties"
            );

        public void SearchThirdPartySpecialConsideration(
           ThirdPartySpecialConsiderationSearchCriteriaDataContract dataContract,
            System.Action<AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract>>
                callback)
        {
            const int searchSpecialConditionIndex = 0;
            // Uses queue slot 0, which is separate from SearchControllers slot 0 used by
            // SearchSpecialCondition, though both end in the same client call.
            QueueableControllers[searchSpecialConditionIndex]
                .Enqueue<ThirdPartySpecialConsiderationSearchCriteriaDataContract, AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract>>(
                    dataContract, SearchThirdPartySpecialConsideration, callback);
        }

        /// <summary>
        /// Public, so callers can also run this search synchronously without going through a queue
        /// slot.
        /// </summary>
        public AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract> SearchThirdPartySpecialConsideration(
            ThirdPartySpecialConsiderationSearchCriteriaDataContract dataContract)
        {
            return CdmClient().SearchThirdPartySpecialConsideration(dataContract);
        }
        #endregion

        #region Search Determinant Category

        public void SearchCategoryThirdParty(
            CategoryThirdPartySearchCriteriaDataContract searchCriteria,
            System.Action<AggregateSearchResultDataContract<CategoryThirdPartyDataContract>>
                callback, bool direct)
        {
            const int searchSpecialConditionIndex = 1;
            // Slot 1 of the search pool; with the count of 2 passed to InitList, this is the last
            // valid index.
            SearchControllers[searchSpecialConditionIndex].Search(searchCriteria, SearchCategoryThirdParty, callback, direct);
        }

        private AggregateSearchResultDataContract<CategoryThirdPartyDataContract> SearchCategoryThirdParty(
           CategoryThirdPartySearchCriteriaDataContract searchCriteria)
        {
            return CdmClient().SearchCategoryThirdParty(searchCriteria);
        }
        #endregion

        #region Search Determinant Category by ParentUniqueId

        public void SearchCategoryThirdPartyByParentUniqueId(
            ReadCategoryThirdPartyByParentDataContract dataContract,
            System.Action<IEnumerable<CategoryThirdPartyDataContract>>
                callback)
        {
            const int searchDeterminantCategoryIndex = 1;
            QueueableControllers[searchDeterminantCategoryIndex]
                .Enqueue<ReadCategoryThirdPartyByParentDataContract,
                IEnumerable<CategoryThirdPartyDataContract>>(
                    dataContract, SearchCategoryThirdPartyByParentUniqueId, callback);
        }

        private IEnumerable<CategoryThirdPartyDataContract> SearchCategoryThirdPartyByParentUniqueId(
            ReadCategoryThirdPartyByParentDataContract dataContract)
        {
            return CdmClient().ReadCategoryThirdPartyByParentUniqueId(dataContract);
        }
        #endregion

        #region Search All Parents Determinant Category

        public void ReadAllParentCategoryThirdParties(
            ReadAllParentCategoryThirdPartiesDataContract dataContract,
            System.Action<IEnumerable<CategoryThirdPartyDataContract>>
                callback)
        {
            const int searchDeterminantCategoryIndex = 2;
            // Slot 2 is the last name registered in QueueableControllers.
            QueueableControllers[searchDeterminantCategoryIndex]
                .Enqueue<ReadAllParentCategoryThirdPartiesDataContract,
                IEnumerable<CategoryThirdPartyDataContract>>(
                    dataContract, ReadAllParentCategoryThirdParties, callback);
        }

        private IEnumerable<CategoryThirdPartyDataContract> ReadAllParentCategoryThirdParties(
            ReadAllParentCategoryThirdPartiesDataContract dataContract)
        {
            return CdmClient().ReadAllParentCategoryThirdParties(dataContract);
        }
        #endregion

        /// <summary>
        /// Because both lists are static, this cancels pending work started by any instance of this
        /// class, not only this one.
        /// </summary>
        public void CancelAllSearch()
        {
            SearchControllers.ForEach(sc => sc.Cancel());
            QueueableControllers.ForEach(qc => qc.Cancel());
        }
    }
}
