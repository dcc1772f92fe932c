/*
 * Declares a disposable view model that shows a preparation adjustment for a request and reports
 * the response through a callback.
 */
using System;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IPreparationAdjustmentViewModel : IContainerViewModel, IDisposable
    {
        void ShowPreparationAdjustment(PreparationAdjustmentRequestDataContract preparationAdjustmentRequest,
            Action<PreparationAdjustmentResponseDataContract> responseCallback);
    }
}
