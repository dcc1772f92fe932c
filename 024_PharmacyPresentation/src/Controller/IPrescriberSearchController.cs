/*
 * Declares prescriber search and creation: a search that uses a callback, a synchronous next-page
 * load over the same health professional criteria type, the professional types lookup, and
 * creation of a professional and of a license.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface IPrescriberSearchController
    {
        void SearchPrescriber(HealthProfessionalSearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract>> callback, bool direct);

        AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract> SearchPrescriberLoadNextPage(HealthProfessionalSearchCriteriaDataContract criteria);
        ProfessionalTypeDataContract[] ReadAllProfessionalTypes();
        HealthProfessionalDataContract CreateHealthProfessional(HealthProfessionalDataContract newHealthProfessional);
        /// <summary>
        /// Returns a Guid rather than a license contract.
        /// </summary>
        Guid CreateHealthProfessionalLicense(HealthProfessionalLicenseDataContract request);
    }
}
