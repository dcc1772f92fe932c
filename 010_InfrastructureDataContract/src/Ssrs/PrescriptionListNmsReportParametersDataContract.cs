/*
 * Parameter contract for the NMS prescription list report, with no members of its own; its second
 * constructor fills a new instance through the source contract's CopyTo.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class PrescriptionListNmsReportParametersDataContract : PrescriptionListReportParametersDataContract
    {
        public PrescriptionListNmsReportParametersDataContract()
        {
        }

        public PrescriptionListNmsReportParametersDataContract(
            PrescriptionListReportParametersDataContract dataContract)
        {
            dataContract.CopyTo(this);
        }
    }
}
