/*
 * Declares a single search for detected issue management entries that takes criteria and hands the
 * aggregate result to the callback instead of returning it.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.ExternalSystem;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface IDetectedIssueManagementController
    {
        void SearchDetectedIssueManagement(DetectedIssueManagementSearchCriteriaDataContract param, Action<AggregateSearchResultDataContract<DetectedIssueManagementDataContract>> callback, bool direct);
    }
}
