/*
 * Serializable parameters for a medication administration record: a printing parameter contract
 * plus the IsModification and IncludeDeferredRx flags. The class holds only data and has no
 * validation.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Printing;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class MedicationAdministrationRecordParametersDataContract
    {
        [DataMember]
        public PrintingMedicationAdministrationRecordParamDataContract PrintingMedicationAdministrationRecordParam { get; set; }

        [DataMember]
        public bool IsModification { get; set; }

        [DataMember]
        public bool IncludeDeferredRx { get; set; }
    }
}
