/*
 * Declares a note grid for clinical problems that also persists its notes as an array of note
 * details. The clinical problems type is set through its own method, apart from the note data.
 */
using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// IClinicalProblemsNoteGridViewModel
    /// </summary>
    public interface IClinicalProblemsNoteGridViewModel :
        INoteGridViewModel,
        IPersistenceService<Pharmacy.DataContract.Note.NoteDetailDataContract[]>
    {
        void SetClinicalProblemsType(ClinicalProblemsType type);
    }
}
