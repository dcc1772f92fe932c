// Stand-in for Microsoft Report Viewer for WebForms (Microsoft.ReportViewer.WebForms,
// namespace Microsoft.Reporting.WebForms), written from the callers in this project. The report
// renderer itself is a host product that does not run here; only what the callers use is kept.
namespace Microsoft.Reporting.WebForms
{
    /// <summary>
    /// A report processed locally, named by the embedded resource that holds its definition.
    /// </summary>
    public sealed class LocalReport
    {
        /// <summary>The name of the embedded resource holding the report definition.</summary>
        public string ReportEmbeddedResource { get; set; }
    }
}
