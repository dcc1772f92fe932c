/*
 * Describes one patient incident for data-contract serialization. It records who the incident
 * concerns and when it happened, its type, severity and event, and the prescription it may relate
 * to. It also holds who caused and reported it, the solution, and stamps for creation,
 * modification and deletion. Clone returns a new instance with each property declared here
 * assigned from the source.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContractAttribute]
    [Serializable]
    public class PatientIncidentDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// The patient's last and first names travel with this id in the same contract, so the
        /// names can be read without resolving the id.
        /// </summary>
        [DataMemberAttribute()]
        public Guid PatientUniqueId
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public string PatientLastName { get; set; }

        [DataMemberAttribute()]
        public string PatientFirstName { get; set; }

        [DataMemberAttribute()]
        public DateTime IncidentDate { get; set; }

        [DataMemberAttribute()]
        public IncidentType IncidentType
        {
            get;
            set;
        }

        /// <summary>
        /// The prescription id and Rx number are nullable, so an incident can be saved with neither
        /// of them set.
        /// </summary>
        [DataMemberAttribute()]
        public Guid? PrescriptionRxUniqueId { get; set; }

        [DataMemberAttribute()]
        public long? PrescriptionRxNumber { get; set; }

        [DataMemberAttribute()]
        public string PrescriptionProductName { get; set; }

        [DataMemberAttribute()]
        public string PrescriptionMedicationStrength { get; set; }

        [DataMemberAttribute()]
        public string PrescriptionMedicationForm { get; set; }

        [DataMemberAttribute()]
        public RecordStatus PrescriptionStatus { get; set; }

        [DataMemberAttribute()]
        public string Description
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public IncidentSeverity Severity
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public IncidentEvent EventType
        {
            get;
            set;
        }

        /// <summary>
        /// Caused-by and reported-by each pair a nullable user id with a full-name string; the two
        /// members are set independently, and nothing here keeps them in step.
        /// </summary>
        [DataMemberAttribute()]
        public Guid? CausedByUserUniqueId
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public string CausedByUserFullName
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Guid? ReportedByUserUniqueId
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public string ReportedByUserFullName
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public string Solution
        {
            get;
            set;
        }

        /// <summary>
        /// The creation id and date are non-nullable while the modification stamps are nullable, so
        /// a record that was never modified can leave all three modification fields null.
        /// </summary>
        [DataMemberAttribute()]
        public Guid CreationUserUniqueId { get; set; }

        [DataMemberAttribute()]
        public string CreationUserFullName { get; set; }

        [DataMemberAttribute()]
        public DateTime CreationDate { get; set; }

        [DataMemberAttribute()]
        public Guid? ModificationUserUniqueId { get; set; }

        [DataMemberAttribute()]
        public string ModificationUserFullName { get; set; }

        [DataMemberAttribute()]
        public DateTime? ModificationDate { get; set; }

        /// <summary>
        /// Nullable timestamp; Clone copies it with the rest, so a copy of a deleted incident keeps
        /// its deletion stamp.
        /// </summary>
        [DataMemberAttribute()]
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// Each property is assigned straight from this instance; the unqualified Deleted in the
        /// last assignment reads this instance's property, the same as this.Deleted.
        /// </summary>
        public object Clone()
        {
            return new PatientIncidentDataContract
                {
                    PatientUniqueId = this.PatientUniqueId,
                    PatientLastName = this.PatientLastName,
                    PatientFirstName = this.PatientFirstName,
                    IncidentDate = this.IncidentDate,
                    IncidentType = this.IncidentType,
                    PrescriptionRxUniqueId = this.PrescriptionRxUniqueId,
                    PrescriptionRxNumber = this.PrescriptionRxNumber,
                    PrescriptionProductName = this.PrescriptionProductName,
                    PrescriptionMedicationStrength = this.PrescriptionMedicationStrength,
                    PrescriptionMedicationForm = this.PrescriptionMedicationForm,
                    PrescriptionStatus = this.PrescriptionStatus,
                    Description = this.Description,
                    Severity = this.Severity,
                    EventType = this.EventType,
                    CausedByUserUniqueId = this.CausedByUserUniqueId,
                    CausedByUserFullName = this.CausedByUserFullName,
                    ReportedByUserUniqueId = this.ReportedByUserUniqueId,
                    ReportedByUserFullName = this.ReportedByUserFullName,
                    Solution = this.Solution,
                    CreationUserUniqueId = this.CreationUserUniqueId,
                    CreationUserFullName = this.CreationUserFullName,
                    CreationDate = this.CreationDate,
                    ModificationUserUniqueId = this.ModificationUserUniqueId,
                    ModificationUserFullName = this.ModificationUserFullName,
                    ModificationDate = this.ModificationDate,
                    Deleted = Deleted
                };
        }
    }

}
