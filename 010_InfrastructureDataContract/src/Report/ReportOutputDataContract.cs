using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Report
{
    /// <summary>
    /// Base of the outputs that a report generation returns.
    /// </summary>
    [DataContract]
    public class ReportOutputDataContract
    {
    }
}
