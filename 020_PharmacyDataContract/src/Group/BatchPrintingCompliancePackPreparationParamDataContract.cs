/*
 * Serializable parameter contract that extends the generic batch report parameters with compliance
 * pack print settings and an IncludeDeferredRx flag.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class BatchPrintingCompliancePackPreparationParamDataContract : BatchPrintingGenerateReportParamDataContract
    {
        [DataMember]
        public PrintCompliancePackParamDataContract PrintCompliancePackParam { get; set; }

        [DataMember]
        public bool IncludeDeferredRx { get; set; }
    }
}
