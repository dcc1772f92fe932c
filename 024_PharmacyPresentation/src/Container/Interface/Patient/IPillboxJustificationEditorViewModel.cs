/*
 * Contract for the pillbox justification editor, which holds a reference to its grid view model
 * and receives the justification to edit together with an editor mode.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.Interface;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPillboxJustificationEditorViewModel : IContainerViewModel
    {
        IPillboxJustificationGridViewModel PillboxJustificationGridViewModel { get; set; }
        void SetCurrentPillboxJustification(PillboxJustificationDataContract pillboxJustificationDataContract, EditorMode mode);
    }
}
