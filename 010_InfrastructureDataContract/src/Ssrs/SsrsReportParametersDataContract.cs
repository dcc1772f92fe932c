/*
 * Abstract base for SSRS report parameter contracts. GetBaseParametersReport always sends
 * CurrentLanguage from Culture, then appends whatever the virtual GetParametersReports returns.
 * Subclasses override that method, format dates with SsrsDateFormat, cap text with Take, and chain
 * their CopyTo into the protected one here.
 */
using Infrastructure.DataContract.Report;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public abstract class SsrsReportParametersDataContract : ReportParametersDataContract
    {
        public const string SsrsDateFormat = "yyyy-MM-dd";
        public const string CriteriaSeparator = "\n";

        /// <summary>
        /// Gets parameters of report
        /// </summary>
        /// <returns>
        /// Parameters of report
        /// </returns>
        public virtual ParameterValue[] GetParametersReports()
        {
            // Null means there are no report-specific parameters; GetBaseParametersReport treats
            // it like an empty array.
            return null;
        }

        public ParameterValue[] GetBaseParametersReport()
        {
            // CurrentLanguage always comes first, even when Culture is null.
            var parameters = new List<ParameterValue>
            {
                new ParameterValue { Name = "CurrentLanguage", Value = this.Culture }
            };

            var reportParameters = this.GetParametersReports();
            if (reportParameters != null && reportParameters.Length > 0)
            {
                parameters.AddRange(reportParameters);
            }
            return parameters.ToArray();
        }

        [DataMember]
        public string Culture { get; set; }

        /// <summary>
        /// Protected, so derived CopyTo methods chain into it after copying their own fields; it
        /// also copies the inherited report type, ids and comment.
        /// </summary>
        protected void CopyTo(SsrsReportParametersDataContract destination)
        {
            destination.Culture = Culture;
            destination.ReportType = ReportType;
            destination.Id = Id;
            destination.UniqueId = UniqueId;
            destination.Comment = Comment;
        }

        /// <summary>
        /// Null or empty input gives an empty string. Longer text keeps its first length characters
        /// plus "...", so 305 characters with length 300 become 303. Text of length or less is
        /// returned unchanged.
        /// </summary>
        protected static string Take(string value, int length)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            if (value.Length > length)
            {
                return $"{value.Substring(0, length)}...";
            }
            return value;
        }
    }
}
