/*
 * Runs clinical service sub-type searches against the CDM service, either through a shared search
 * controller with a callback or directly through the synchronous overload. The callback form
 * passes the criteria, the synchronous method as worker, the callback and the direct flag to the
 * single static search controller.
 */
#region Imports

using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;

#endregion

namespace Pharmacy.Presentation.Controller
{
    public class ClinicalServiceSubTypeSearchController: IClinicalServiceSubTypeSearchController
    {
        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        /// <summary>
        /// InitList(1) is used with a single entry at index 0, shared by all instances of this
        /// controller.
        /// </summary>
        private static readonly List<SearchController> SearchControllers = SearchController.InitList(1);

        #region Constructors

        public ClinicalServiceSubTypeSearchController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

        public void SearchClinicalServiceSubType(ClinicalServiceSubTypeSearchCriteriaDataContract param, Action<AggregateSearchResultDataContract<ClinicalServiceSubTypeDataContract>> callback, bool direct)
        {
            // The method group binds to the one-argument overload below, and the direct flag is
            // passed through unchanged.
            SearchControllers[0].Search(param, SearchClinicalServiceSubType, callback, direct);
        }

        public AggregateSearchResultDataContract<ClinicalServiceSubTypeDataContract> SearchClinicalServiceSubType(ClinicalServiceSubTypeSearchCriteriaDataContract searchCriteria)
        {
            return CdmClient.Invoke().SearchClinicalServiceSubType(searchCriteria);
        }
        
        #endregion
    }
}
