/*
 * A component that builds a report data contract from a LocalReport and a parameter contract, with
 * a CultureInfo supplied on each call.
 */
using Infrastructure.DataContract.Ssrs;
using Infrastructure.DataContract;
using System.Globalization;
using Microsoft.Reporting.WebForms;

namespace Infrastructure.Server.Interface.Component
{
    public interface ISsrsReportComponentBase : IComponent
    {
        SsrsReportDataContract GenerateReport(LocalReport localReport, SsrsReportParametersDataContract reportDataContract, CultureInfo cultureInfo);
    }
}
