/*
 * Carries the outcome of closing a cancel-reason entry: a save flag, the note, the reason id and
 * type, the cancel date, and the user's id and name. Nullable members stay null until they are
 * assigned.
 */
using System;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class CloseCancelReasonArgument
    {
        public bool SaveReason { get; set; }
        public NoteDataContract Note { get; set; }
        public Guid? CancelReason { get; set; }
        public CancelReasonType Type { get; set; }
        public DateTime? CancelDate { get; set; }
        public Guid? UserUniqueId { get; set; }
        public string UserName { get; set; }
    }
}
