/*
 * Declares the establishment search operations for the presentation layer: searching, paging
 * through results, reading establishment types and chains, and creating an establishment.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface IEstablishmentSearchController
    {
        void SearchEstablishment(EstablishmentSearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<EstablishmentDataContract>> callback, bool direct);

        /// <summary>
        /// Returns the next page synchronously, unlike SearchEstablishment, which hands its result
        /// to the callback; both take the same criteria type.
        /// </summary>
        AggregateSearchResultDataContract<EstablishmentDataContract> SearchEstablishmentLoadNextPage(EstablishmentSearchCriteriaDataContract searchCriteria);

        EstablishmentTypeDataContract[] ReadAllEstablishmentTypes();

        ChainDataContract[] ReadAllChains();

        EstablishmentDataContract CreateEstablishment(EstablishmentDataContract newEstablishement);


    }
}
