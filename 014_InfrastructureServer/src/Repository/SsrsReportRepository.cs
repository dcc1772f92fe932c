using System;
using System.IO;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Ssrs;
using Infrastructure.Server.Interface.Repository;
using Microsoft.Reporting.WebForms;

namespace Infrastructure.Server.Repository
{
    /// <summary>
    /// Renders a local report with the parameters of its contract, in the format the contract asks
    /// for, to a file under the reports folder of the temporary path.
    /// </summary>
    public class SsrsReportRepository : ISsrsReportRepository
    {
        #region Fields

        private static readonly string ReportFolder = Path.Combine(Path.GetTempPath(), "Reports");

        #endregion

        /// <summary>
        /// The contract's parameters (CurrentLanguage first) are set on the report before it is
        /// rendered; the file is named after the report definition and a new Guid, with the
        /// extension the renderer gives.
        /// </summary>
        public SsrsReportDataContract GenerateReport(LocalReport localReport, SsrsReportParametersDataContract reportDataContract)
        {
            localReport.SetParameters(reportDataContract.GetBaseParametersReport().Select(p => new ReportParameter(p.Name, p.Value)));

            var content = localReport.Render(GetRenderFormat(reportDataContract.ReportType), null, out _, out _, out var extension, out _, out _);

            Directory.CreateDirectory(ReportFolder);
            var fileName = Path.Combine(ReportFolder, string.Format("{0}_{1:N}.{2}", GetReportName(localReport.ReportEmbeddedResource), Guid.NewGuid(), extension));
            File.WriteAllBytes(fileName, content);

            return new SsrsReportDataContract { FileName = fileName };
        }

        /// <summary>
        /// The renderer's name of each output format.
        /// </summary>
        private static string GetRenderFormat(SsrsReportFormat reportFormat)
        {
            switch (reportFormat)
            {
                case SsrsReportFormat.Excel:
                    return "Excel";
                case SsrsReportFormat.Word:
                    return "Word";
                case SsrsReportFormat.Image:
                    return "Image";
                default:
                    return "PDF";
            }
        }

        /// <summary>
        /// "Namespace.Reports.PatientList.rdlc" gives "PatientList".
        /// </summary>
        private static string GetReportName(string reportEmbeddedResource)
        {
            var name = Path.GetFileNameWithoutExtension(reportEmbeddedResource ?? string.Empty);
            var lastDot = name.LastIndexOf('.');
            name = lastDot >= 0 ? name.Substring(lastDot + 1) : name;
            return string.IsNullOrEmpty(name) ? "Report" : name;
        }
    }
}
