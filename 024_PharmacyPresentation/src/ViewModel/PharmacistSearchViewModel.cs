/*
 * Reuses the prescriber search screen to search pharmacists and optometrists. It keeps the base
 * screen's flow but sets its own professional-type filter, asks only for active professionals and
 * hides the care-provider column. Search starts a metrics timer and sends the criteria to the
 * controller, and SearchCallback stops the timer after showing the results. LoadNextPage fetches
 * further pages synchronously with the same filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{
    public class PharmacistSearchViewModel : PrescriberSearchViewModel, IPharmacistSearchViewModel
    {
        public PharmacistSearchViewModel(Func<IPrescriberSearchController> controllerFactory, 
            Func<IRecentHealthProfessionalsCacheDataHandler> recentHealthProfessionalsCacheDataHandler,
            Func<IViewportManager> viewportManagerFunc) : base(controllerFactory, 
            recentHealthProfessionalsCacheDataHandler,
            viewportManagerFunc)
        {
            // The filter is fixed once here, and every request below sends it, as short values of
            // the standard professional type.
            FilterByStandardProfessionalType = new List<short> {(short) Infrastructure.DataContract.Enum.StandardProfessionalType.Pharmacist, (short) Infrastructure.DataContract.Enum.StandardProfessionalType.Optometrist};
        }

        public override bool ShowCareProviderColumn
        {
            get { return false; }
        }

        protected override void Search(bool direct = false)
        {
            // The metrics log opened here is completed in SearchCallback, so every search is
            // expected to reach the callback.
            MetricsLogger.StartMetricsLog(MetricsType.PharmacistSearch);

            // Keywords come from the current search string, and only active professionals are
            // requested.
            var criteria = new HealthProfessionalSearchCriteriaDataContract
            {
                Keywords = SearchString,
                FilterByStandardProfessionalType = FilterByStandardProfessionalType,
                FilterByActive = true
            };

            Controller.SearchPrescriber(criteria, SearchCallback, direct);
        }

        public override void SearchCallback(AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract> result)
        {
            // The header uses the prescriber search's results title.
            HeaderName = Resources.PrescriberSearchViewModel.SearchResultsHeaderName;
            // Results are rebuilt as copies grouped under None, so the base result
            // list shows them as one ungrouped list; result.Results must not be null.
            var results = new AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract>
                              {
                                  Results = new List<SearchProviderResultDataContract<SearchResultHealthProfessionalDataContract>>()
                              };

            // Only Detail is carried over into each new provider result. Each detail is a copy
            // made through its copy constructor, with Grouping then overwritten.
            results.Results.AddRange(
                result.Results.Select(i => new SearchProviderResultDataContract<SearchResultHealthProfessionalDataContract>
                                               {
                                                   Detail = new SearchResultHealthProfessionalDataContract(i.Detail)
                                                   {
                                                       Grouping =
                                                           HealthProfessionalGroup
                                                           .None
                                                   }
                                               }).ToList());

            ShowResult(results);
            // Completion is always logged with true, once the results have been handed to
            // ShowResult.
            MetricsLogger.CompleteMetricsLog(MetricsType.PharmacistSearch, true);
        }

        /// <summary>
        /// Builds the same criteria as Search plus the page number, and calls the controller
        /// directly instead of through a callback.
        /// </summary>
        protected override void LoadNextPage(short pageNumber)
        {
            var criteria = new HealthProfessionalSearchCriteriaDataContract
            {
                Keywords = SearchString,
                PageNumber = pageNumber,
                FilterByStandardProfessionalType = FilterByStandardProfessionalType,
                FilterByActive = true
            };

            var pagedResults = Controller.SearchPrescriberLoadNextPage(criteria);
            // Only the details are passed on, without the regrouping done in SearchCallback. Null
            // is passed when the page has no result list.
            AddToSearchResults(pagedResults.Results != null
                                   ? pagedResults.Results.Select(p => p.Detail)
                                   : null);
        }
    }
}
