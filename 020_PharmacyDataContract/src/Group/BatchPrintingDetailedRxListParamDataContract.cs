/*
 * Puts the prescription list print options into a batch report request as one nested
 * PrintPrescriptionListParamDataContract, so they are not repeated member by member.
 */
using Pharmacy.DataContract.Printing;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class BatchPrintingDetailedRxListParamDataContract : BatchPrintingGenerateReportParamDataContract
    {
        [DataMember]
        public PrintPrescriptionListParamDataContract PrintPrescriptionListParam { get; set; }
    }
}
