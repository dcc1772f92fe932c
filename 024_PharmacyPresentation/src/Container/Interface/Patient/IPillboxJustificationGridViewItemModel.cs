/*
 * Contract for one pillbox justification grid row: a grid item over a justification data contract
 * that can be given a new one.
 */
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Enum;
using Infrastructure.Interface;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPillboxJustificationGridViewItemModel : IGridViewItemModel<PillboxJustificationDataContract>
    {
        void SetCurrentPillboxJustification(PillboxJustificationDataContract pillboxJustificationDataContract);
    }
}
