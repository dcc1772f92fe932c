// Stand-in for Microsoft Report Viewer for WebForms (Microsoft.ReportViewer.WebForms), written from
// the callers in this project: the report server's execution parameter value.
using System;

namespace Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution
{
    /// <summary>
    /// One report parameter passed to the report server: its name and its value as text.
    /// </summary>
    [Serializable]
    public class ParameterValue
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
