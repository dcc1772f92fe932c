using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Cette classe est utilisée pour retourner des résultats sous forme de liste
    /// </summary>
    [DataContract]
    public class ListPatientsByContactInfoResponseDataContract
    {
        /// <summary>
        /// May be null or empty when no patient matches the contact info.
        /// </summary>
        [DataMember]
        public PatientDataContract[] Patients { get; set; }
    }
}
