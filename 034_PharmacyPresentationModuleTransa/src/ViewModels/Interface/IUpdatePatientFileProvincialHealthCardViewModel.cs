/*
 * Declares the provincial health card step of a patient file update, which, like the insurance
 * steps, is loaded from coverage plan payloads.
 */
using Pharmacy.Presentation.Container.Interface;
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
    public interface IUpdatePatientFileProvincialHealthCardViewModel : IUpdatePatientFileBaseViewModel
    {
        Action MustShowNoChangeSelectedWarningChanged { get; set; }
        
        void LoadData(PatientDataContract patient, List<TaskItemPayloadCoveragePlanDataContract> coveragePlanList);

        void ClearAll();
    }
}
