using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Special consideration search controller interface
    /// </summary>
    public interface ISpecialConsiderationSearchController
    {
        /// <summary>
        /// Searches the special condition.
        /// </summary>
        /// <param name="searchCriteria">The ThirdPartySpecialConsiderationSearchCriteriaDataContract DataContract.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="direct">if set to <c>true</c> [direct].</param>
        void SearchSpecialCondition(ThirdPartySpecialConsiderationSearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract>> callback, bool direct);

        /// <summary>
        /// Searches the third party special consideration.
        /// </summary>
        /// <param name="dataContract">The data contract.</param>
        /// <param name="callback">The callback.</param>
        void SearchThirdPartySpecialConsideration(ThirdPartySpecialConsiderationSearchCriteriaDataContract dataContract, Action<AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract>> callback);

        /// <summary>
        /// Searches the third party special consideration.
        /// </summary>
        /// <param name="dataContract">The data contract.</param>
        AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract> SearchThirdPartySpecialConsideration(ThirdPartySpecialConsiderationSearchCriteriaDataContract dataContract);

        /// <summary>
        /// Searches the category third party.
        /// </summary>
        /// <param name="searchCriteria">The category third party search criteria.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="direct">if set to <c>true</c> [direct].</param>
        void SearchCategoryThirdParty(CategoryThirdPartySearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<CategoryThirdPartyDataContract>> callback, bool direct);

        /// <summary>
        /// Searches the category third party by parent unique id.
        /// </summary>
        /// <param name="dataContract">The category third party by parent uniqueid.</param>
        /// <param name="callback">The callback.</param>
        void SearchCategoryThirdPartyByParentUniqueId(ReadCategoryThirdPartyByParentDataContract dataContract, Action<IEnumerable<CategoryThirdPartyDataContract>> callback);

        /// <summary>
        /// Shows all category third party sorted by name.
        /// </summary>
        /// <param name="dataContract">The category third party parameters.</param>
        /// <param name="callback">The callback.</param>
        void ReadAllParentCategoryThirdParties(ReadAllParentCategoryThirdPartiesDataContract dataContract, Action<IEnumerable<CategoryThirdPartyDataContract>> callback);

        /// <summary>
        /// Cancels all search.
        /// </summary>
        void CancelAllSearch();
    }
}
