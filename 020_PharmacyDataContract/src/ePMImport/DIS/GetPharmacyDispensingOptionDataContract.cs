/*
 * A query for a patient's pharmacy dispensing options, optionally limited to one prescription. Its
 * result type inherits both keys and adds the options array.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.ePMImport.DIS
{
    [DataContract]
    public class GetPharmacyDispensingOptionDataContract
    {
        [DataMember]
        public long? PrescriptionId { get; set; }

                [DataMember]
        public long PatientId { get; set; }
    }


    [DataContract]
    public class GetPharmacyDispensingOptionResultDataContract : GetPharmacyDispensingOptionDataContract
    {
        [DataMember]
        public PharmacyDispensingOptionDataContract[] PharmacyDispensingOption { get; set; }
    }

}
