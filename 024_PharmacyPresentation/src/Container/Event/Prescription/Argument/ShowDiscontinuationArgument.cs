/*
 * Carries an optional discontinuation reason id and a note holding its detail.
 */
using Pharmacy.DataContract.Note;
using System;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class ShowDiscontinuationArgument
    {
        public Guid? DiscontinuationReason { get; set; }
        public NoteDataContract Detail { get; set; }
    }
}
