/*
 * Carries the same serializable report parameters as its detailed-sales base and adds nothing.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class PatientDetailedSalesReportParametersDataContract : DetailedSalesReportParametersDataContract
    {
    }
}
