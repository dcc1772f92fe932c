/*
 * Carries the result of closing a discontinuation entry: a note-save flag, the note, the reason
 * id, subject and code, the prescriber, the discontinuation and release times, an edit-mode flag
 * and a cancelled-save flag. Every member is settable, and unset ones stay null or false.
 */
using Pharmacy.DataContract.Note;
using Infrastructure.DataContract.CDM;
using System;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class CloseDiscontinuationArgument
    {
        public bool SaveNote { get; set; }

        public NoteDataContract Note { get; set; }

        public Guid? DiscontinuationReason { get; set; }

        public HealthProfessionalDataContract DiscontinuationPrescriber { get; set; }

        public string DiscontinuationReasonSubject { get; set; }

        public string DiscontinuationReasonCode { get; set; }

        public DateTime? DiscontinuationDateTime { get; set; }
        public DateTime? DiscontinuationReleaseDateTime { get; set; }
        public bool DiscontinuationIsEditMode { get; set; }
        public bool SaveDiscontinuationCancelled { get; set; }
    }
}
