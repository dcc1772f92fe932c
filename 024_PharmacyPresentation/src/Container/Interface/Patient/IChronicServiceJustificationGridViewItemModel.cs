/*
 * Defines one row of the chronic-service-justification grid as a grid item and persistence service
 * for a single justification data contract.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IChronicServiceJustificationGridViewItemModel : IGridViewItemModel<ChronicServiceJustificationDataContract>,IPersistenceService<ChronicServiceJustificationDataContract>
    {
        void SetCurrentChronicServiceJustification(ChronicServiceJustificationDataContract chronicServiceJustificationDataContract);
    }
}
