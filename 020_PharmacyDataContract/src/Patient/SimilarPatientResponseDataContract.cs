/*
 * Answer to a similar-patient choice: IsCancel flags a cancelled choice, and PatientSelected
 * carries the patient that was picked.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    [Serializable]
    public class SimilarPatientResponseDataContract
    {
        [DataMember]
        public bool IsCancel { get; set; }

        [DataMember]
        public PatientDataContract PatientSelected { get; set; }

    }
}
