/*
 * Extends the pharmacy extract request with the patient's unique id, sent as a data member and
 * labeled for display from the patient extract resources.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Resources.ExternalSystem;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class ExtractPatientDataContract : ExtractPharmacyDataContract
    {
        [DataMember]
        [Display(ResourceType = typeof(ExtractPatientDataContractRes), Name = "PatientUniqueId")]
        public Guid PatientUniqueId { get; set; }
    }
}
