/*
 * Serializable reference range for a lab test, linked to a patient and a lab test by unique
 * identifiers. It holds optional minimum and maximum values, a unit, a level, a primary-value flag
 * and a reference text. Audit fields record creation, modification and deletion. Clone builds a
 * new instance from the members declared here plus the base class's Id and UniqueId.
 */
using Pharmacy.DataContract.LabTest.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.LabTest
{
    public class LabReferenceRangeDataContract : Infrastructure.DataContract.DataContractBase, ICloneable
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid LabTestUniqueId { get; set; }

        [DataMember]
        public LabReferenceRangeLevel Level { get; set; }

        /// <summary>
        /// Both bounds are nullable, so either one can be absent independently of the other.
        /// </summary>
        [DataMember]
        public decimal? MinValue { get; set; }

        [DataMember]
        public decimal? MaxValue { get; set; }

        [DataMember]
        public Infrastructure.DataContract.Enum.LabTestUnit Unit { get; set; }

        [DataMember]
        public bool IsPrimaryValue { get; set; }

        [DataMember]
        public string Reference { get; set; }

        [DataMember]
        public Guid CreationUserUniqueId { get; set; }

        [DataMember]
        public string CreationUserFullName { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }

        [DataMember]
        public string ModificationUserFullName { get; set; }

        [DataMember]
        public DateTime? ModificationDate { get; set; }

        [DataMember]
        public DateTime? Deleted { get; set; }


        /// <summary>
        /// Every copied member is a value type, a nullable or an immutable string, so the copy
        /// shares no mutable state with the source. Any member added to this class must also be
        /// added to this initializer, or the clone will drop it without warning.
        /// </summary>
        public object Clone()
        {
            return new LabReferenceRangeDataContract()
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                PatientUniqueId = this.PatientUniqueId,
                LabTestUniqueId = this.LabTestUniqueId,
                Level = this.Level,
                MinValue = this.MinValue,
                MaxValue = this.MaxValue,
                Unit = this.Unit,
                IsPrimaryValue = this.IsPrimaryValue,
                Reference = this.Reference,
                CreationUserUniqueId = this.CreationUserUniqueId,
                CreationUserFullName = this.CreationUserFullName,
                CreationDate = this.CreationDate,
                ModificationUserUniqueId = this.ModificationUserUniqueId,
                ModificationUserFullName = this.ModificationUserFullName,
                ModificationDate = this.ModificationDate,
                Deleted = this.Deleted
            };
        }
    }
}
