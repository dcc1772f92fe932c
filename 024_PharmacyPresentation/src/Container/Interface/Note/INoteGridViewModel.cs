/*
 * Describes the note grid view model, which persists an array of note details. It is loaded from a
 * NoteDataContract and can be refreshed or cleared, and it offers adding a note, saving the
 * modified note and a CanSave check. Flags govern private-note availability, modification, button
 * visibility and whether the note is new, and a parent grid view model can be assigned.
 */
using System.ComponentModel;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Note
{
    public interface INoteGridViewModel: IContainerViewModel, IPersistenceService<NoteDetailDataContract[]>
    {
        #region Properties

        bool IsPrivateAvailable { get; set; }

        #endregion

        #region Methods

        void SetCurrentNote(NoteDataContract note);

        void SaveModifiedNote();
        void DoAddNote();

        bool IsBtnNoteVisible { get; set; }

        bool CanModify { get; set; }

        bool CanSave();
        void SetFirstNoteInferred();

        bool IsOnlyPrivate { get; set; }
        void RefreshDataModel(NoteDataContract note);
        void ClearDataModel();
        bool IsNewOne { get; set; }

        IParentNoteGridViewModel ParentNoteGridViewModel { get; set; }

        #endregion
    }
}
