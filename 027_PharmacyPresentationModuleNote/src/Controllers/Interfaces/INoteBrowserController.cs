/*
 * Declares the reads a note browser needs. The two note-list reads deliver their arrays through a
 * callback, while single notes, note details and subjects for a source are returned directly.
 */
using System;
using Pharmacy.DataContract.Message.Note;
using Pharmacy.DataContract.Note;

namespace Pharmacy.Presentation.Module.Note.Controllers.Interfaces
{
    public interface INoteBrowserController
    {
        void  ReadPrescriptionAndServiceNotes(NotePerModuleRequest request, Action<NoteDataContract[]> callback);
        void ReadNotes(NotePerModuleRequest request, Action<NoteDataContract[]> callback);
        NoteDataContract ReadNote(Guid noteUId);
        NoteDetailDataContract ReadNoteDetail(Guid noteDetailId);
        NoteDetailDataContract[] ReadNoteDetailData(Guid noteDetailUid);
        SubjectDataContract[] ReadAllSubjectsForSource(NotePerModuleRequest request);
        NoteDataContract ReadByNoteDetailUniqueId(Guid uniqueId);
    }
}
