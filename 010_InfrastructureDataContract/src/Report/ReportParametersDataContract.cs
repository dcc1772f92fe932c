using System.Globalization;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Report
{
    /// <summary>
    /// Base of every report's parameters: the output format, the section, a comment and the
    /// readable criteria line that each report builds from its own filters.
    /// </summary>
    [DataContract]
    public abstract class ReportParametersDataContract : DataContractBase, IReportParametersDataContract
    {
        /// <summary>
        /// The culture that report parameter values are written in.
        /// </summary>
        protected static readonly CultureInfo InvariantCulture = CultureInfo.InvariantCulture;

        #region Properties

        [DataMember]
        public SsrsReportFormat ReportType { get; set; }

        [DataMember]
        public TaskProgressionReportSection? ReportSection { get; set; }

        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// The filters of the report in words, printed on the report.
        /// </summary>
        public abstract string Criteria { get; }

        #endregion
    }
}
