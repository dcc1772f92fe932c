/*
 * Display-side request for compliance pack preparation. It carries the full compliance pack print
 * options and the deferred prescription flag on top of the display report fields.
 */
using Pharmacy.DataContract.Printing;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class DisplayBatchCompliancePackPreparationParamDataContract : DisplayBatchGenerateReportParamDataContract
    {
        [DataMember]
        public PrintCompliancePackParamDataContract PrintCompliancePackParam { get; set; }

        [DataMember]
        public bool IncludeDeferredRx { get; set; }
    }
}
