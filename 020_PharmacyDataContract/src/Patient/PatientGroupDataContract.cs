/*
 * Links a patient to a group together with the placement and stay details for that membership:
 * file number, admission date, wing, floor, room, bed, table, departure and return dates,
 * departure reason and a deleted timestamp. The length validators cap the file number and wing at
 * 10 characters and floor, room, bed and table at 5. Clone gives a copy that has its own Group
 * object but still points at the same Patient object as the original.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Validator;
using Pharmacy.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Patient Group
    /// </summary>
    [DataContract]
    [UssIncluded(Name = "PatientGroup")]
    public class PatientGroupDataContract : DataContractBase, ICloneable
    {
        #region Public Properties

        /// <summary>
        /// Patient
        /// </summary>
        [DataMember]
        public DataContractBase Patient { get; set; }

        /// <summary>
        ///     Group
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "Group")]
        public Group.GroupDataContract Group { get; set; }

        /// <summary>
        ///     File Number
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(10, true, true)]
        public string FileNumber { get; set; }

        /// <summary>
        ///     Admission Date
        /// </summary>
        [DataMember]
        public DateTime? AdmissionDate { get; set; }

        /// <summary>
        ///     Wing
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(10, true, true)]
        public string Wing { get; set; }

        /// <summary>
        ///     Floor
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(5, true, true)]
        public string Floor { get; set; }

        /// <summary>
        ///     Room
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(5, true, true)]
        public string Room { get; set; }

        /// <summary>
        ///     Bed
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(5, true, true)]
        public string Bed { get; set; }

        /// <summary>
        ///     Table
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(5, true, true)]
        public string Table { get; set; }

        /// <summary>
        ///     Deleted
        /// </summary>
        [DataMember]
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// Date of departure
        /// </summary>
        [DataMember]
        public DateTime? DepartureDate { get; set; }

        /// <summary>
        /// Date of return from departure
        /// </summary>
        [DataMember]
        public DateTime? ReturnDate { get; set; }

        /// <summary>
        /// Departure reason
        /// </summary>
        [DataMember]
        public string DepartureReason { get; set; }
        #endregion
        #region Public Method

        /// <summary>
        ///     Clone
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The Patient reference is copied as is, so the clone and the original share one
            // Patient object, and a change made through either one shows in both. Group goes
            // through its own Clone, so edits to the cloned group do not reach the original. When
            // the original Group is null, the clone gets a new empty GroupDataContract instead, so
            // a clone always has a Group. Every other member is a string, date or identifier and
            // is assigned directly.
            return new PatientGroupDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                Patient = Patient,
                Group = (Group == null ? new Group.GroupDataContract() : Group.Clone() as Group.GroupDataContract),
                FileNumber = FileNumber,
                AdmissionDate = AdmissionDate,
                Wing = Wing,
                Floor = Floor,
                Room = Room,
                Bed = Bed,
                Table = Table,
                Deleted = Deleted,
                DepartureDate = DepartureDate,
                ReturnDate = ReturnDate,
                DepartureReason = DepartureReason
            };
        }
        #endregion
    }
}
