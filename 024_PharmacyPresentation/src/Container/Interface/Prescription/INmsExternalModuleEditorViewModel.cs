/*
 * Contract for the editor of one special consideration entry, given a new-entry flag, a group view
 * model and the entry itself.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface INmsExternalModuleEditorViewModel : IContainerViewModel
    {
        void SetNmsExternalModuleEditorData(bool isNewOne, INmsExternalModuleGroupViewModel externalModuleGroupViewModel, ThirdPartySpecialConsiderationDataContract thirdPartySpecialConsideration);
    }
}
