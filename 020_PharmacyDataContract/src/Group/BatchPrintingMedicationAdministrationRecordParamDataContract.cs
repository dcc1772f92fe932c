/*
 * Pairs the medication administration record print options with a batch report request, plus a
 * flag for whether deferred prescriptions are included.
 */
using Pharmacy.DataContract.Printing;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class BatchPrintingMedicationAdministrationRecordParamDataContract : BatchPrintingGenerateReportParamDataContract
    {
        [DataMember]
        public PrintingMedicationAdministrationRecordParamDataContract PrintingMedicationAdministrationRecordParam { get; set; }

        [DataMember]
        public bool IncludeDeferredRx { get; set; }
    }
}
