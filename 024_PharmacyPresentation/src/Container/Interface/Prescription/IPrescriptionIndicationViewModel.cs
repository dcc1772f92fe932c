/*
 * Contract for the prescription indication view model, which persists a prescription service, has
 * an edition-mode flag, and is set from a prescription data context.
 */
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Infrastructure.DataContract.Enum;
using Infrastructure.Interface;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface IPrescriptionIndicationViewModel : IContainerViewModel, IPersistenceService<PrescriptionServiceDataContract>
    {
        bool IsEditionMode { get; set; }
        void SetPrescriptionIndicationData(PrescriptionDataContext prescriptionDataContext);
        /// <summary>
        /// Refreshes from a dirty flag collection.
        /// </summary>
        void RefreshPrescriptionIndicationData(DirtyFlagCollectionDataContract dirtyFlagCollection);
    }
}
