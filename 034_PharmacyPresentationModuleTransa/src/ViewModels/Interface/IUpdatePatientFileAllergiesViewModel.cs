/*
 * Declares the allergy step of a patient file update, which loads from a whole task item payload
 * rather than a typed list.
 */
using Pharmacy.Presentation.Container.Interface;
using System;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
    public interface IUpdatePatientFileAllergiesViewModel : IUpdatePatientFileBaseViewModel
    {
        Action CanGoNextChanged { get; set; }

        Action MustShowNoChangeSelectedWarningChanged { get; set; }

        void LoadData(PatientDataContract patient, TaskItemPayloadDataContract payload);

        void ClearAll();

        /// <summary>
        /// Switches whether the step's data can be modified.
        /// </summary>
        void SetIsModifiable(bool value);
    }
}
