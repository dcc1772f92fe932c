/*
 * Declares the add-insurance-plan step of a patient file update, adding data loading, a reset, and
 * two change notifications to the shared step contract.
 */
using Pharmacy.Presentation.Container.Interface;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using System;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
    public interface IUpdatePatientFileAddInsurancePlanViewModel : IUpdatePatientFileBaseViewModel
    {
        event Action ResetZoomBorder;
        
        /// <summary>
        /// Slot for a callback that signals the answer from the base CanGoNext may have changed.
        /// </summary>
        Action CanGoNextChanged { get; set; }
        
        void LoadData(PatientDataContract patient, List<TaskItemPayloadCoveragePlanDataContract> coveragePlanList, bool isPrimaryInsurance);

        void ClearAll();
    }
}
