/*
 * Searches for and creates prescribers and their licenses through the pharmacy CDM service. Search
 * results arrive as health professional data contracts and are rewrapped by ConvertToSearchResults
 * into the search-result type these methods return. The same conversion applies to queued
 * searches, run by a shared SearchController, and to direct next-page loads. Professional types
 * come from a data handler created lazily on first use.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.Presentation.DataHandler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Controller
{
    public class PrescriberSearchController : IPrescriberSearchController
    {
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        /// <summary>
        /// Lazy runs the handler factory once, on the first access to CdmDataHandler, and reuses
        /// that handler afterwards.
        /// </summary>
        private readonly Lazy<ICdmDataHandler> _cdmDataHandler;

        protected ICdmDataHandler CdmDataHandler
        {
            get { return _cdmDataHandler.Value; }
        }

        public PrescriberSearchController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory,
            Func<ICdmDataHandler> cdmDataHandler)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
            _cdmDataHandler = new Lazy<ICdmDataHandler>(cdmDataHandler);
        }
        /// <summary>
        /// This field is static, so one SearchController serves every instance of this class.
        /// </summary>
        static readonly SearchController SearchController = new SearchController();

        public void SearchPrescriber(HealthProfessionalSearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract>> callback, bool direct)
        {
            SearchController.Search(searchCriteria, SearchPrescriber, callback, direct);
        }

        private AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract> SearchPrescriber(
            HealthProfessionalSearchCriteriaDataContract criteria)
        {
            return ConvertToSearchResults(_pharmacyCdmClientFactory().SearchHealthProfessional(criteria));
        }

        /// <summary>
        /// Bypasses the SearchController and returns synchronously, but applies the same conversion
        /// so both paths yield the same result shape.
        /// </summary>
        public AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract> SearchPrescriberLoadNextPage(
            HealthProfessionalSearchCriteriaDataContract criteria)
        {
            return ConvertToSearchResults(_pharmacyCdmClientFactory().SearchHealthProfessional(criteria));
        }

        public ProfessionalTypeDataContract[] ReadAllProfessionalTypes()
        {
            return CdmDataHandler.ReadAllProfessionalTypes();
        }

        public HealthProfessionalDataContract CreateHealthProfessional(
            HealthProfessionalDataContract newHealthProfessional)
        {
            return _pharmacyCdmClientFactory().CreateHealthProfessional(newHealthProfessional);
        }

        public Guid
            CreateHealthProfessionalLicense(HealthProfessionalLicenseDataContract request)
        {
            return _pharmacyCdmClientFactory().CreateHealthProfessionalLicense(request);
        }

        private static AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract>
            ConvertToSearchResults(AggregateSearchResultDataContract<HealthProfessionalDataContract> healthProfResult)
        {
            // ResultCount is copied as-is and Results starts empty, so callers always get a
            // non-null list even when nothing is added.
            var output = new AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract>
            {
                Results =
                    new List<SearchProviderResultDataContract<SearchResultHealthProfessionalDataContract>>(),
                ResultCount = healthProfResult.ResultCount
            };
            // Both checks must pass. If Results is null, or ResultCount is 0 even though Results
            // holds items, the output keeps an empty list; for example, ResultCount 3 with Results
            // null yields a count of 3 and no rows.
            if (healthProfResult.Results != null && healthProfResult.ResultCount > 0)
            {
                // Only Detail is carried over, wrapped in a new search-result contract built from
                // it with Grouping set to None. The order of the source results is kept.
                output.Results.AddRange(healthProfResult.Results
                    .Select(
                        i =>
                            new SearchProviderResultDataContract<SearchResultHealthProfessionalDataContract>
                            {
                                Detail =
                                    new SearchResultHealthProfessionalDataContract(i.Detail)
                                    {
                                        Grouping = HealthProfessionalGroup.None
                                    }
                            }).ToList());
            }
            return output;
        }
    }
}
