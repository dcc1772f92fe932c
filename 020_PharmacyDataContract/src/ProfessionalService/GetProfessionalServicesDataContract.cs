/*
 * Requests a patient's professional services. The group Guid is optional, and two flags opt in
 * deleted clinical services and note details.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ProfessionalService
{
    [DataContract]
    public class GetProfessionalServicesDataContract
    {
        [DataMember]
        public System.Guid PatientUniqueId { get; set; }

        [DataMember]
        public bool DisplayClinicalServiceDeleted { get; set; }

        [DataMember]
        public Guid? ProfessionalServiceGroupGuid { get; set; }

        [DataMember]
        public bool IncludeNoteInfos { get; set; }
    }
}
