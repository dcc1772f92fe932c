/*
 * Defines one row of the note grid as a grid item and persistence service for one
 * NoteDetailDataContract, set through SetCurrentNotDetail.
 */
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Note
{
    public interface INoteGridViewItemModel : IGridViewItemModel<NoteDetailDataContract>, IPersistenceService<NoteDetailDataContract>
    {
        void SetCurrentNotDetail(NoteDetailDataContract noteDetailDataContract);
    }
}
