/*
 * Declares the phone step of a patient file update: the shared step contract plus loading a
 * patient with phone payloads, clearing, and a warning-change callback.
 */
using Pharmacy.Presentation.Container.Interface;
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
    public interface IUpdatePatientFilePhonesViewModel : IUpdatePatientFileBaseViewModel
    {
        Action MustShowNoChangeSelectedWarningChanged { get; set; }

        void LoadData(PatientDataContract patient, List<TaskItemPayloadPhoneDataContract> phoneList);

        void ClearAll();
    }
}
