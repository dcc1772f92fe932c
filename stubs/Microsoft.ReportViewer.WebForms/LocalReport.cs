// Stand-in for Microsoft Report Viewer for WebForms (Microsoft.ReportViewer.WebForms,
// namespace Microsoft.Reporting.WebForms), written from the callers in this project. The report
// renderer itself is a host product that does not run here; only what the callers use is kept.
// Render writes a plain text page (the report name, then one "Name: Value" line per parameter)
// whatever the format asked for, and says so through its MIME type and file extension.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Microsoft.Reporting.WebForms
{
    /// <summary>
    /// A report processed locally, named by the embedded resource that holds its definition.
    /// </summary>
    public sealed class LocalReport
    {
        private readonly List<ReportParameter> _parameters = new List<ReportParameter>();

        /// <summary>The name of the embedded resource holding the report definition.</summary>
        public string ReportEmbeddedResource { get; set; }

        /// <summary>
        /// Sets the report parameters; a parameter set again replaces the earlier value.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            if (parameters == null)
                throw new ArgumentNullException(nameof(parameters));
            foreach (var parameter in parameters)
            {
                _parameters.RemoveAll(p => p.Name == parameter.Name);
                _parameters.Add(parameter);
            }
        }

        /// <summary>
        /// Renders the report in the given format.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            if (string.IsNullOrEmpty(format))
                throw new ArgumentNullException(nameof(format));
            var text = new StringBuilder();
            text.AppendLine(ReportEmbeddedResource);
            foreach (var parameter in _parameters)
            {
                text.AppendLine(parameter.Name + ": " + string.Join(", ", parameter.Values.Cast<string>()));
            }

            mimeType = "text/plain";
            encoding = Encoding.UTF8.WebName;
            fileNameExtension = "txt";
            streams = new string[0];
            warnings = new Warning[0];
            return Encoding.UTF8.GetBytes(text.ToString());
        }
    }

    /// <summary>
    /// A named report parameter and its values as text.
    /// </summary>
    public sealed class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new System.Collections.Specialized.StringCollection { value };
        }

        public string Name { get; set; }

        public System.Collections.Specialized.StringCollection Values { get; }
    }

    /// <summary>
    /// A warning raised while rendering.
    /// </summary>
    public sealed class Warning
    {
        public string Message { get; set; }
    }
}
