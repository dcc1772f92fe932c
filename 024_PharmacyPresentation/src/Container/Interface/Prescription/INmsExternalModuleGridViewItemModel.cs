/*
 * Contract for one grid row over a third party special consideration, which is both the row's data
 * item and its persisted type.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface INmsExternalModuleGridViewItemModel : IGridViewItemModel<ThirdPartySpecialConsiderationDataContract>, IPersistenceService<ThirdPartySpecialConsiderationDataContract>
    {

        void LoadNmsExternalModuleGridItem();

        /// <summary>
        /// Replaces the special consideration that the row wraps.
        /// </summary>
        void SetCurrentThirdPartySpecialConsideration(ThirdPartySpecialConsiderationDataContract thirdPartySpecialConsiderationDataContract);
    }
}
