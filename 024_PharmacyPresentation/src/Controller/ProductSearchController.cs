/*
 * Runs product searches and favorite updates against the CDM service. Searches go through one
 * static SearchController shared by all instances, which receives the criteria, the
 * ProductSearchAsync worker, the callback and the direct flag. CancelProductSearch goes to that
 * same shared controller. The worker sets the thread's cultures from the application context
 * before calling the service. Favorite updates are put on a named queue and their result is
 * discarded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using CommonServiceLocator;
using Pharmacy.Presentation.Context;

namespace Pharmacy.Presentation.Controller
{
    public class ProductSearchController : IProductSearchController
    {
        /// <summary>
        /// Static, so a cancel from any instance reaches the same controller that searches from
        /// every instance use.
        /// </summary>
        private static readonly SearchController SearchController = new SearchController();
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(new[] { "ProductSearchController.UpdateIsFavorite" });

        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;

        public ProductSearchController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
        }

        public void ProductSearch(CdmProductSearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<SearchProductResultDataContract>> callback, bool direct)
        {
            // Passes the private worker, not the result, so the SearchController decides when and
            // how it runs.
            SearchController.Search(searchCriteria, ProductSearchAsync, callback, direct);
        }

        public void CancelProductSearch()
        {
            SearchController.Cancel();
        }

        private AggregateSearchResultDataContract<SearchProductResultDataContract> ProductSearchAsync(CdmProductSearchCriteriaDataContract searchCriteria)
        {
            var cultureName = ServiceLocator.Current.GetInstance<IApplicationContext>().ActiveCultureName;
            // Sets both cultures on whichever thread runs the worker, so culture-dependent work
            // during the call follows the active culture. They stay set on that thread afterwards.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureName);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureName);
            return _pharmacyCdmClientFactory().ProductSearch(searchCriteria);
        }

        public void UpdateIsFavorite(UpdateInventoryIsFavoriteDataContract updateInventoryIsFavorite)
        {
            // The callback does nothing, so callers learn nothing about when the update finishes
            // or whether it succeeded.
            QueueableControllers[0].Enqueue(updateInventoryIsFavorite, UpdateIsFavoriteAsync, a => { });
        }

        private EmptyDataContract UpdateIsFavoriteAsync(UpdateInventoryIsFavoriteDataContract updateInventoryIsFavorite)
        {
            _pharmacyCdmClientFactory().UpdateIsFavorite(updateInventoryIsFavorite);
            // An empty contract is returned only to fit the queue's signature, which needs a
            // result.
            return new EmptyDataContract();
        }
    }
}
