/*
 * Searches, creates and looks up establishments against the pharmacy CDM service. Paged searches
 * go through a SearchController shared by all instances, with the private search method as the
 * work it runs. Next-page loads and creation call the service client directly. Type and chain
 * lists come from a data handler created on first use.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.Presentation.DataHandler;
using System;

namespace Pharmacy.Presentation.Controller
{
    public class EstablishmentSearchController : IEstablishmentSearchController
    {
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        /// <summary>
        /// Wrapping the factory in Lazy means it runs once, on the first read of CdmDataHandler,
        /// and that handler is reused for the life of this controller.
        /// </summary>
        private readonly Lazy<ICdmDataHandler> _cdmDataHandler;

        protected ICdmDataHandler CdmDataHandler
        {
            get
            {
                return _cdmDataHandler.Value;
            }
        }

        public EstablishmentSearchController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory, Func<ICdmDataHandler> cdmDataHandler)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
            _cdmDataHandler = new Lazy<ICdmDataHandler>(cdmDataHandler);
        }

        static readonly SearchController SearchController = new SearchController();

        public void SearchEstablishment(EstablishmentSearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<EstablishmentDataContract>> callback, bool direct)
        {
            SearchController.Search(searchCriteria, SearchEstablishment, callback, direct);
        }

        private AggregateSearchResultDataContract<EstablishmentDataContract> SearchEstablishment(EstablishmentSearchCriteriaDataContract searchCriteria)
        {
            return _pharmacyCdmClientFactory().SearchEstablishments(searchCriteria);
        }

        /// <summary>
        /// Skips the SearchController and calls the service synchronously, returning the page to
        /// the caller at once.
        /// </summary>
        public AggregateSearchResultDataContract<EstablishmentDataContract> SearchEstablishmentLoadNextPage(EstablishmentSearchCriteriaDataContract searchCriteria)
        {
            return _pharmacyCdmClientFactory().SearchEstablishments(searchCriteria);
        }

        public EstablishmentTypeDataContract[] ReadAllEstablishmentTypes()
        {
            return CdmDataHandler.ReadAllEstablishmentTypes();
        }

        public ChainDataContract[] ReadAllChains()
        {
            return CdmDataHandler.ReadAllChains();
        }

        public EstablishmentDataContract CreateEstablishment(EstablishmentDataContract newEstablishement)
        {
            return _pharmacyCdmClientFactory().CreateEstablishment(newEstablishement);
        }
    }
}
