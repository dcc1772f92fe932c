/*
 * Declares the medical conditions step of a patient file update, loaded from a whole task item
 * payload and exposing two change callbacks.
 */
using Pharmacy.Presentation.Container.Interface;
using System;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
    public interface IUpdatePatientFileMedicalConditionsViewModel : IUpdatePatientFileBaseViewModel
    {
        Action CanGoNextChanged { get; set; }
        Action MustShowNoChangeSelectedWarningChanged { get; set; }
        
        void LoadData(PatientDataContract patient, TaskItemPayloadDataContract payload);

        void ClearAll();
    }
}
