/*
 * Report output extended with a file name and a list of further outputs returned alongside it,
 * each again a ReportOutputDataContract.
 */
using Infrastructure.DataContract.Report;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    public class SsrsReportDataContract : ReportOutputDataContract
    {
        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public List<ReportOutputDataContract> AdditionalReport { get; set; }
    }
}
