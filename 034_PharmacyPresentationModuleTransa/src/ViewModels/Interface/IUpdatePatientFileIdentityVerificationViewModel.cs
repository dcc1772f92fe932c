/*
 * Declares the identity verification step of a patient file update, the only shown step that
 * receives the parent composite view model along with the patient payload.
 */
using Pharmacy.Presentation.Container.Interface;
using System;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
    public interface IUpdatePatientFileIdentityVerificationViewModel : IUpdatePatientFileBaseViewModel
    {
        /// <summary>
        /// Read-only flags that expose the step's identity decision to the caller.
        /// </summary>
        bool SkipIdentityVerification { get; }
        bool RejectIdentityWithoutPatientCreation { get; }
        
        void LoadData(TaskItemPayloadPatientDataContract patientPayload, UpdatePatientFileCompositeViewModel parentViewModel);

        void ClearAll();

        event Action ResetZoomBorder;
    }
}
