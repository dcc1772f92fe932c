using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Ssrs;
using Infrastructure.Interface;
using System;
using System.Collections.Generic;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Client for report processing, bound to the endpoint configuration named in the constructor.
    /// Every method opens a fresh channel, makes exactly one call and disposes the channel, so the
    /// proxy holds no connection between calls.
    /// </summary>
    public class ReportDataProcessingProxy : TcpBaseProxy<IReportDataProcessingService>, IReportDataProcessingService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportDataProcessingProxy"/> class.
        /// </summary>
        public ReportDataProcessingProxy()
            : base("ReportDataProcessingServiceEndpoint")
        {
        }

        #region IReportDataProcessingService Members

        /// <summary>Adds the report.</summary>
        /// <param name="report">The report parameters data contract.</param>
        /// <returns>New Task Identifier</returns>
        public Guid AddReport(SimpleContextRequestDataContract<SsrsReportParametersDataContract> report)
        {
            // Using ensures the channel is released even when the service call faults.
            using (var proxy = GetProxy())
            {
                // Returns only a task identifier; the report is produced later, and its progress
                // is read through SearchReport or GetReportList.
                return proxy.Call.AddReport(report);
            }
        }

        /// <summary>Adds the report request from the extract pharmacy data.</summary>
        /// <param name="reportInformation">The pharmacy information.</param>
        /// <returns>The new task identifier.</returns>
        public Guid AddReportRequest(ExecuteExtractPharmacyDataContract reportInformation)
        {
            using (var proxy = GetProxy())
            {
                // Unlike AddReport, this request is not wrapped in
                // SimpleContextRequestDataContract, so no caller context travels with it.
                return proxy.Call.AddReportRequest(reportInformation);
            }
        }

        /// <summary>Searches the report.</summary>
        /// <param name="reportSearchParameters">The report search parameters.</param>
        /// <returns>
        /// List of found task progressions
        /// </returns>
        public AggregateSearchResultDataContract<TaskProgressionDataContract> SearchReport(
            SimpleContextRequestDataContract<ReportSearchParametersDataContract> reportSearchParameters)
        {
            using (var proxy = GetProxy())
            {
                // SearchReport and GetReportList take the same request type and return the same
                // result type, but they call separate service operations.
                return proxy.Call.SearchReport(reportSearchParameters);
            }
        }

        /// <summary>Gets the list of reports found for the given parameters.</summary>
        /// <param name="request">The parameters to look for.</param>
        /// <returns>The list of found reports.</returns>
        public AggregateSearchResultDataContract<TaskProgressionDataContract> GetReportList(
            SimpleContextRequestDataContract<ReportSearchParametersDataContract> request)
        {
            using (var proxy = GetProxy())
            {
                return proxy.Call.GetReportList(request);
            }
        }

        /// <summary>Gets the report.</summary>
        /// <param name="reportUniqueId">The report unique identifier.</param>
        /// <returns>The report or null.</returns>
        public SsrsReportDataContract GetReport(SimpleContextRequestDataContract<Guid> reportUniqueId)
        {
            using (var proxy = GetProxy())
            {
                // May return null when no report matches the identifier, so callers must check the
                // result.
                return proxy.Call.GetReport(reportUniqueId);
            }
        }

        /// <summary>Cancels the report.</summary>
        /// <param name="reportUniqueId">The report unique identifier.</param>
        /// <returns>If it was successful.</returns>
        public bool CancelReport(SimpleContextRequestDataContract<Guid> reportUniqueId)
        {
            using (var proxy = GetProxy())
            {
                // A false result reports that the cancellation did not succeed; it is not raised
                // as an exception.
                return proxy.Call.CancelReport(reportUniqueId);
            }
        }

        /// <summary>
        /// Deletes the report.
        /// </summary>
        /// <param name="reportUniqueId">The report unique identifier.</param>
        /// <returns>
        /// The success of the deletion.
        /// </returns>
        public bool DeleteReport(SimpleContextRequestDataContract<Guid> reportUniqueId)
        {
            using (var proxy = GetProxy())
            {
                // A false result means the deletion did not succeed; callers must check the value.
                return proxy.Call.DeleteReport(reportUniqueId);
            }
        }

        /// <summary>Gets the task report statistic.</summary>
        /// <param name="request">The request.</param>
        /// <returns>The task report statistic or empty if not finished or nothing found.</returns>
        public ReportStatisticDataContract[] GetReportStatistic(SimpleContextRequestDataContract<List<string>> request)
        {
            using (var proxy = GetProxy())
            {
                // Returns an empty array rather than null when the report is unfinished or nothing
                // is found.
                return proxy.Call.GetReportStatistic(request);
            }
        }

        #endregion
    }
}
