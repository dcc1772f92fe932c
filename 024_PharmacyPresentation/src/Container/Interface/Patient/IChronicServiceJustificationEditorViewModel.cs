/*
 * Describes the chronic-service-justification editor, which receives one justification with an
 * EditorMode and holds a settable grid view model.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IChronicServiceJustificationEditorViewModel : IContainerViewModel
    {
        void SetCurrentChronicServiceJustification(ChronicServiceJustificationDataContract chronicServiceJustificationDataContract, EditorMode mode);
        IChronicServiceJustificationGridViewModel ChronicServiceJustificationGridViewModel { get; set; }
    }
}
