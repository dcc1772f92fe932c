/*
 * Repository form of report generation. It takes the same LocalReport and parameter inputs as the
 * component interface but no culture argument.
 */
using Infrastructure.DataContract.Ssrs;
using Infrastructure.Server.Data.Interface;
using Infrastructure.DataContract;
using Microsoft.Reporting.WebForms;

namespace Infrastructure.Server.Interface.Repository
{
    public interface ISsrsReportRepository : IRepository
    {
        SsrsReportDataContract GenerateReport(LocalReport localReport, SsrsReportParametersDataContract reportDataContract);
    }
}
