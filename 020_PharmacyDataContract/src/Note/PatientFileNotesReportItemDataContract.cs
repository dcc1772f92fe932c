/*
 * Flat, serializable report row for one note in a patient file, holding its text, subject, author,
 * creation and update audit, note type and alert flag. Optional prescription, latest prescription
 * service and professional service details follow, nullable so a row can leave them unset.
 */
namespace Pharmacy.DataContract.Note
{
    using System;
    using System.Runtime.Serialization;
    using Pharmacy.DataContract.Common;


    [DataContract]
    public class PatientFileNotesReportItemDataContract
    {
        [DataMember]
        public String Text { get; set; }

        [DataMember]
        public String Subject { get; set; }

        [DataMember]
        public String Author { get; set; }

        /// <summary>
        /// Not nullable: an unset creation or modification date serializes as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public string CreatorUserName { get; set; }

        [DataMember]
        public DateTime ModificationDate { get; set; }

        [DataMember]
        public string LastUpdateUserName { get; set; }

        [DataMember]
        public NoteType NoteType { get; set; }

        [DataMember]
        public bool IsAlert { get; set; }

        /// <summary>
        /// From here on the ids, numbers and dates are nullable, so a row can omit any of them
        /// without inventing default values.
        /// </summary>
        [DataMember]
        public Guid? PrescriptionUniqueId { get; set; }

        [DataMember]
        public Guid? LastPrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public Guid? LastPrescriptionServiceProductUniqueId { get; set; }

        [DataMember]
        public String LastPrescriptionServiceProduct { get; set; }

        [DataMember]
        public DateTime? LastPrescriptionServiceDate { get; set; }

        [DataMember]
        public string LastPrescriptionServiceSig { get; set; }

        [DataMember]
        public Guid? LastPrescriptionServicePrescriberUniqueId { get; set; }

        [DataMember]
        public long? RxNumber { get; set; }

        [DataMember]
        public long? TxNumber { get; set; }

        [DataMember]
        public String PrescriptionServiceProduct { get; set; }

        [DataMember]
        public DateTime? PrescriptionServiceDate { get; set; }

        [DataMember]
        public string Group { get; set; }

        [DataMember]
        public long? ProfessionalServiceNumber { get; set; }

        /// <summary>
        /// The professional service title is carried twice, once in French and once in English.
        /// </summary>
        [DataMember]
        public string ProfessionalServiceTitleFr { get; set; }

        [DataMember]
        public string ProfessionalServiceTitleEn { get; set; }

        [DataMember]
        public Guid? ProfessionalServicePharmacistUniqueId { get; set; }
    }
}
