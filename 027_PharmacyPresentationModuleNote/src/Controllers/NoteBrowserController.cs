using System;
using System.Collections.Generic;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Message.Note;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Note.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Note.Controllers
{
    /// <summary>
    /// Reads notes, note details and subjects from the note service; the note lists are read off
    /// the UI thread and handed to the callback.
    /// </summary>
    public class NoteBrowserController : INoteBrowserController
    {
        /// <summary>
        /// Static, so every instance shares these queues: one for the prescription and service
        /// notes, one for the module notes.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList("NoteBrowserController.ReadPrescriptionAndServiceNotes",
                                         "NoteBrowserController.ReadNotes");

        protected readonly Func<INoteServiceSimpleClient> NoteClient;

        public NoteBrowserController(Func<INoteServiceSimpleClient> noteClient)
        {
            NoteClient = noteClient;
        }

        #region INoteBrowserController

        /// <summary>
        /// The request names the prescription and its service, so the notes of both sources are
        /// read.
        /// </summary>
        public void ReadPrescriptionAndServiceNotes(NotePerModuleRequest request, Action<NoteDataContract[]> callback)
        {
            QueueableControllers[0].Enqueue<NotePerModuleRequest, NoteDataContract[]>(request, r => NoteClient.Invoke().ReadAllMultipleSources(r), callback);
        }

        public void ReadNotes(NotePerModuleRequest request, Action<NoteDataContract[]> callback)
        {
            QueueableControllers[1].Enqueue<NotePerModuleRequest, NoteDataContract[]>(request, r => NoteClient.Invoke().ReadAll(r), callback);
        }

        public NoteDataContract ReadNote(Guid noteUId)
        {
            return NoteClient.Invoke().Read(noteUId);
        }

        public NoteDetailDataContract ReadNoteDetail(Guid noteDetailId)
        {
            return NoteClient.Invoke().ReadNoteDetail(noteDetailId);
        }

        public NoteDetailDataContract[] ReadNoteDetailData(Guid noteDetailUid)
        {
            return NoteClient.Invoke().ReadNoteDetailData(noteDetailUid);
        }

        public SubjectDataContract[] ReadAllSubjectsForSource(NotePerModuleRequest request)
        {
            return NoteClient.Invoke().ReadAllSubjectsForSource(request);
        }

        public NoteDataContract ReadByNoteDetailUniqueId(Guid uniqueId)
        {
            return NoteClient.Invoke().ReadByNoteDetailUniqueId(uniqueId);
        }

        #endregion
    }
}
