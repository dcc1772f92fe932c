/*
 * Contract for a container view model that persists a prescription service and is filled with an
 * array of special considerations.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface INmsExternalModuleViewModel : IContainerViewModel, IPersistenceService<PrescriptionServiceDataContract>
    {
        void SetNmsExternalModuleData(ThirdPartySpecialConsiderationDataContract[] thirdPartySpecialConsideration);

        void RefreshNmsExternalModule(PrescriptionServiceDataContract prescriptionservice, Guid? productReloaded, DirtyFlagsDataContract dirtyFlags);

        /// <summary>
        /// Subscribers receive the updated array and return a bool; when there are several
        /// subscribers, the C# multicast delegate yields only the last one's result.
        /// </summary>
        event Func<ThirdPartySpecialConsiderationDataContract[], bool> DataModelItemsUpdatedFunc;
    }
}
