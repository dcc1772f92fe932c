using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using System;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// product search controller interface
    /// </summary>
    public interface IProductSearchController
    {
        /// <summary>
        /// Product search.
        /// </summary>
        /// <param name="searchCriteria">The CdmProductSearchCriteriaDataContract.</param>
        /// <param name="callback">The callback action.</param>
        /// <param name="direct">Can execute synchronously.</param>
        void ProductSearch(CdmProductSearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<SearchProductResultDataContract>> callback, bool direct);

        /// <summary>
        /// Cancel search.
        /// </summary>
        void CancelProductSearch();

        /// <summary>
        /// Update is favorite.
        /// </summary>
        /// <param name="updateInventoryIsFavorite">The UpdateInventoryIsFavoriteDataContract.</param>
        void UpdateIsFavorite(UpdateInventoryIsFavoriteDataContract updateInventoryIsFavorite);
    }
}
