/*
 * Display-side request pairing the medication administration record print options with a flag for
 * including deferred prescriptions.
 */
using Pharmacy.DataContract.Printing;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class DisplayBatchMedicationAdministrationRecordParamDataContract : DisplayBatchGenerateReportParamDataContract
    {
        [DataMember]
        public PrintingMedicationAdministrationRecordParamDataContract PrintingMedicationAdministrationRecordParam { get; set; }

        [DataMember]
        public bool IncludeDeferredRx { get; set; }
    }
}
