/*
 * Bundles the parts of a patient returned together in one response: address references, clinical
 * information and the patient's coverage cards, each serialized with the response.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientCompositeResponseDataContract : DataContractBase
    {
        [DataMember]
        public DataContractBase[] Addresses { get; set; }
        [DataMember]
        public ClinicalInformationDataContract ClinicalInformation { get; set; }
        [DataMember]
        public PatientCardDataContract[] CoverageCollection { get; set; }
    }
}
