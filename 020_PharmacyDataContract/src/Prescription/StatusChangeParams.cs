/*
 * Bundle of inputs for a prescription status change: the discontinuation reason, prescriber, dates
 * and note, plus the prescription's created, written and last pickup dates. It has no DataContract
 * attributes and no logic, and every Guid and date is nullable.
 */
using System;
using Pharmacy.DataContract.Note;

namespace Pharmacy.DataContract.Prescription
{
    public class StatusChangeParams
    {
        #region Properties
        public Guid? DiscontinuationReason { get; set; }
        public Guid? DiscontinuationPrescriber { get; set; }
        public NoteDataContract Detail { get; set; }
        public DateTime? DiscontinuationDate { get; set; }
        public DateTime? DiscontinuationReleaseDate { get; set; }
        public DateTime? PrescriptionCreatedDate { get; set; }
        public DateTime? PrescriptionWrittenDate { get; set; }
        public DateTime? PrescriptionLastPickupDate { get; set; }
        /// <summary>
        /// Sits alongside the Detail note contract; nothing here keeps the two consistent.
        /// </summary>
        public string DetailNote { get; set; }
        public bool IsEHROnly { get; set; }
        public Guid? PrescriptionUniqueId { get; set; }
        #endregion Properties
    }
}
