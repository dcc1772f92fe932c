/*
 * Defines one row of the dispensing-option grid as a grid item and persistence service for a
 * single ClinicalInformationItemDataContract, with a back-reference to its owning grid view model.
 */
using System.ComponentModel;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface
{
    public interface IDispensingOptionGridViewItemModel : IGridViewItemModel<ClinicalInformationItemDataContract>, IPersistenceService<ClinicalInformationItemDataContract>
    {
        IDispensingOptionGridViewModel DispensingOptionGridViewModel { get; set; }

        void SetCurrentClinicalInformationItem(ClinicalInformationItemDataContract clinicalInformationItemDataContract);
    }
}
