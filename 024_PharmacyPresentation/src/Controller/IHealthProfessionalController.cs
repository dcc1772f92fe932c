/*
 * Declares health professional lookups that return nothing and hand their results to callbacks.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Search;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Controller
{
    public interface IHealthProfessionalController
    {
        void SearchHealthProfessionals(HealthProfessionalSearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<HealthProfessionalDataContract>> callback);
        void ReadListOfHealthProfessionals(GuidListDataContract request, Action<IEnumerable<HealthProfessionalDataContract>> callback);
        /// <summary>
        /// Takes no argument or token, so it identifies no particular ReadListOfHealthProfessionals
        /// call, only that read as a whole.
        /// </summary>
        void CancelReadListOfHealthProfessionals();
    }
}
