using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    /// <summary>
    /// Parameters of the sign-off report; it prints no criteria line.
    /// </summary>
    [DataContract]
    public class SignOffReportParametersDataContract : SsrsReportParametersDataContract
    {
        public override string Criteria
        {
            get { return null; }
        }
    }

    /// <summary>
    /// Parameters of the service statistics report; it prints no criteria line.
    /// </summary>
    [DataContract]
    public class ServiceStatisticalReportParametersDataContract : SsrsReportParametersDataContract
    {
        public override string Criteria
        {
            get { return null; }
        }
    }
}
