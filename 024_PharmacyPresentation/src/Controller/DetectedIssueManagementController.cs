/*
 * Searches the detected-issue management codes from the CDM data handler for a keyword and returns
 * the matches sorted by their reason text. The public search method passes the private one to a
 * shared static search controller, together with the caller's callback and direct flag. The search
 * controller runs the search and delivers the aggregate result to the callback. The data handler
 * is built from the injected factory only when it is first needed.
 */
using System;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Search;
using Pharmacy.Presentation.DataHandler;

namespace Pharmacy.Presentation.Controller
{
    public class DetectedIssueManagementController : IDetectedIssueManagementController
    {
        /// <summary>
        /// Static, so every instance of this controller sends its searches through one search
        /// controller.
        /// </summary>
        private static readonly SearchController SearchController = new SearchController();
        private readonly Lazy<ICdmDataHandler> _cdmDataHandler;

        protected ICdmDataHandler CdmDataHandler
        {
            get { return _cdmDataHandler.Value; }
        }

        public DetectedIssueManagementController(Func<ICdmDataHandler> cdmDataHandlerFactory)
        {
            // Lazy runs the factory at most once, on the first read of CdmDataHandler, and later
            // reads reuse that handler.
            _cdmDataHandler = new Lazy<ICdmDataHandler>(cdmDataHandlerFactory);
        }

        private AggregateSearchResultDataContract<DetectedIssueManagementDataContract> SearchDetectedIssueManagement(DetectedIssueManagementSearchCriteriaDataContract searchCriteria)
        {
            // Lowercasing both sides with the invariant culture makes the substring match
            // case-insensitive. Keywords must be set, because ToLowerInvariant is called on it for
            // every code.
            var results = (from di in CdmDataHandler.ReadAllDetectedIssusManagementCode() 
                           where di.IssueReason.Text.Current.ToLowerInvariant().Contains(searchCriteria.Keywords.ToLowerInvariant()) 
                           select new SearchProviderResultDataContract<DetectedIssueManagementDataContract>
                                      {   
                                          // Every match gets weight 0, so the order of the results
                                          // comes only from the sort below.
                                          Detail = di, 
                                          Weight = 0
                                      }).ToList();

            // The ordinal comparison is case-sensitive by character code, so "Zinc" sorts before
            // "aspirin".
            results.Sort((i1, i2) => string.CompareOrdinal(i1.Detail.IssueReason.Text.Current, i2.Detail.IssueReason.Text.Current));

            return new AggregateSearchResultDataContract<DetectedIssueManagementDataContract>
                    {   
                        Results = results,                        
                        ResultCount = results.Count,
                    };
        }

        public void SearchDetectedIssueManagement(DetectedIssueManagementSearchCriteriaDataContract param, Action<AggregateSearchResultDataContract<DetectedIssueManagementDataContract>> callback, bool direct)
        {
            SearchController.Search(param, SearchDetectedIssueManagement, callback,direct);
        }
    }
}
