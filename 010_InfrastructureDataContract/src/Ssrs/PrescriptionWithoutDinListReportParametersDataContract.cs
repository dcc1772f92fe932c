/*
 * Uses the base prescription-list parameters unchanged, except that prescription types start as an
 * empty array rather than null.
 */
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class PrescriptionWithoutDinListReportParametersDataContract : BasePrescriptionListReportParametersDataContract
    {
        public PrescriptionWithoutDinListReportParametersDataContract()
        {
            PrescriptionTypes = new PrescriptionType[] { };
        }
    }
}
