using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Note.Interface
{
    /// <summary>
    /// INoteEditorViewModel interface being implemented by the NoteEditorViewModel.
    /// </summary>
    public interface INoteEditorViewModel: IContainerViewModel, IPersistenceService<AddNoteDataContract>, IPersistenceService<List<AddNoteDataContract>>
    {
        /// <summary>
        /// Gets value flag to say if the batch add is on.
        /// </summary>
        bool IsBatchAdd { get; }

        /// <summary>
        /// Gates the save command; subject search validation errors are pushed to it through
        /// RaiseSaveIsEnableDelegate, which triggers a CanExecute refresh.
        /// </summary>
        bool SaveIsEnable { get; }

        /// <summary>
        /// Gets the current note draft.
        /// </summary>
        /// <returns></returns>
        AddNoteDataContract GetNoteDraft();

        /// <summary>
        /// Batch notes count.
        /// </summary>
        /// <param name="type">Note type.</param>
        /// <returns></returns>
        int BatchNotesCount(NoteType type);
    }
}
