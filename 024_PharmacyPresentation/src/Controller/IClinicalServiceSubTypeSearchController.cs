using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using System;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Searches the clinical service sub types.
    /// </summary>
    public interface IClinicalServiceSubTypeSearchController
    {
        /// <summary>
        /// Search ClinicalServiceSubTypes in the configuration tables
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        /// <param name="direct"></param>
        void SearchClinicalServiceSubType(ClinicalServiceSubTypeSearchCriteriaDataContract param, Action<AggregateSearchResultDataContract<ClinicalServiceSubTypeDataContract>> callback, bool direct);
    }
}
