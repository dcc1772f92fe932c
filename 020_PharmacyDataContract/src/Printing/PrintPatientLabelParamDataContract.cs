/*
 * Patient label print request holding the full patient contract, the number of copies and whether
 * to preview. It derives directly from DataContractBase rather than from a printing parameter
 * base.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintPatientLabelParamDataContract : DataContractBase
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public int NumberOfCopies { get; set; }

        [DataMember]
        public bool PrintPreview { get; set; }
    }
}
