/*
 * Medication card print request: the patient and prescription services from its base, plus how
 * many copies to print and whether to preview first.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintMedicationCardParamDataContract : PrintingParamDataContractBase
    {
        [DataMember]
        public int NumberOfCopies { get; set; }

        [DataMember]
        public bool PrintPreview { get; set; }
    }
}
