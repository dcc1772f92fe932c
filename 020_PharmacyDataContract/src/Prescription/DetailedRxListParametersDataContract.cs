/*
 * Serializable parameters for a detailed prescription list: the print-list parameters plus a flag
 * marking the request as a modification.
 */
using Pharmacy.DataContract.Printing;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class DetailedRxListParametersDataContract
    {
        [DataMember]
        public PrintPrescriptionListParamDataContract PrintPrescriptionListParam { get; set; }

        [DataMember]
        public bool IsModification { get; set; }
    }
}
