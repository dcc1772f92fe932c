/*
 * Contract for a dispenses editor that is loaded from a prescription detail response, is given
 * location details separately, and can be unloaded.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface IPrescriptionDispensesEditorViewModel : IContainerViewModel
    {
        void Load(DisPrescriptionDetailResponseDataContract parameter);
        void LoadLocationDetails(DisServiceLocationDetailResponseDataContract details);
        void Unload();

    }
}
