/*
 * Stores one personalization setting for a patient as a category, a type and a string value,
 * serialized as data members and tagged with UssIncluded names. Clone() makes a new instance and
 * fills it through the public Clone(target) overload. That overload copies Id, UniqueId,
 * PatientId, category, type and value into an existing object.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    [UssIncluded(Name = "PatientPersonalization")]
    public class PatientPersonalizationDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        [UssIncluded(Name = "PatientId")]
        public DataContractBase PatientId { get; set; }

        [DataMember]
        [UssIncluded(Name = "Category")]
        public PatientPersonalizationCategory Category { get; set; }

        [DataMember]
        [UssIncluded(Name = "Type")]
        public PatientPersonalizationType Type { get; set; }

        [DataMember]
        [UssIncluded(Name = "Value")]
        public string Value { get; set; }

        public object Clone()
        {
            PatientPersonalizationDataContract patientPersonalizationDataContract = new PatientPersonalizationDataContract();
            Clone(patientPersonalizationDataContract);

            return patientPersonalizationDataContract;
        }

        /// <summary>
        /// Overwrites the target's fields. PatientId is assigned directly, so both objects share
        /// the same DataContractBase instance.
        /// </summary>
        public void Clone(PatientPersonalizationDataContract patientPersonalizationDataContract)
        {
            patientPersonalizationDataContract.Id = Id;
            patientPersonalizationDataContract.UniqueId = UniqueId;
            patientPersonalizationDataContract.PatientId = PatientId;
            patientPersonalizationDataContract.Category = Category;
            patientPersonalizationDataContract.Type = Type;
            patientPersonalizationDataContract.Value = Value;
        }
    }
}
