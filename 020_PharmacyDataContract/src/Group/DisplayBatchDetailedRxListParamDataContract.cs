/*
 * Display-side request that carries the prescription list print options, matching
 * BatchPrintingDetailedRxListParamDataContract.
 */
using Pharmacy.DataContract.Printing;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class DisplayBatchDetailedRxListParamDataContract : DisplayBatchGenerateReportParamDataContract
    {
        [DataMember]
        public PrintPrescriptionListParamDataContract PrintPrescriptionListParam { get; set; }
    }
}
