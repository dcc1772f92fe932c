using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Validator;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Interface;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Medical condition data contract
    /// </summary>
    [DataContract]
    // ReSharper disable once RedundantAttributeUsageProperty
    [KnownType(typeof(DisMedicalConditionDataContract))]
    [XmlInclude(typeof(DisMedicalConditionDataContract))]
    [UssIncluded(Name = "MedicalCondition")]
    // ReSharper disable once RedundantAttributeUsageProperty
	[XmlType(Namespace = "Pharmacy")]
    public class MedicalConditionDataContract : ClinicalInformationItemDataContract, ICloneable<MedicalConditionDataContract>, IPatientProfileInfoWithNote
    {
        /// <summary>
        /// Gets or sets the medical condition type. This value cannot be null.
        /// </summary>
        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "Type")]
        public MedicalConditionType Type { get; set; }

        /// <summary>
        /// Gets or sets the date the condition began. This value cannot be null.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "ActiveDate")]
        public DateTime ActiveDate { get; set; }

        /// <summary>
        /// Gets or sets the date the condition ended.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "EndDate")]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Subclasses such as the DIS condition must override Clone to keep their own fields.
            var c = new MedicalConditionDataContract();
            Clone(c);
            return c;
        }

        /// <summary>
        /// Clones into specified instance.
        /// </summary>
        /// <param name="medicalCondition">The instance to clone into.</param>
        public virtual void Clone(MedicalConditionDataContract medicalCondition)
        {
            // The base clone copies the shared clinical fields first, then this type's own fields
            // are set.
            base.Clone(medicalCondition);
            medicalCondition.Type = Type;
            medicalCondition.ActiveDate = ActiveDate;
            // EndDate stays null for a condition that is still active.
            medicalCondition.EndDate = EndDate;
        }
    }
}
