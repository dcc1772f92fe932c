/*
 * Report parameter contract with a settable SsrsReportFormat and a TaskProgressionReportSection
 * that may be null.
 */
using Enum = Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Report {
    public interface IReportParametersDataContract {
        Enum.SsrsReportFormat ReportType { get; set; }

        Enum.TaskProgressionReportSection? ReportSection { get; set; }
    }
}
