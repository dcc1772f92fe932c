/*
 * Declares the address step of a patient file update: the shared step contract plus loading a
 * patient with address payloads, and clearing.
 */
using Pharmacy.Presentation.Container.Interface;
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
    public interface IUpdatePatientFileAddressesViewModel : IUpdatePatientFileBaseViewModel
    {
        /// <summary>
        /// Hook for reporting that the answer of MustShowNoChangeSelectedWarning may have changed.
        /// </summary>
        Action MustShowNoChangeSelectedWarningChanged { get; set; }

        void LoadData(PatientDataContract patient, List<TaskItemPayloadAddressDataContract> addressList);

        void ClearAll();
    }
}
