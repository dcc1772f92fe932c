/*
 * Input for updating a work order: its id, the parent view model implementing
 * IWorkOrderBasicInfoViewModelParent, the patient and any preselected prescriptions.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Model
{
    public class WorkOrderUpdateAdditionalData
    {
        public Guid WorkOrderUniqueId { get; set; }
        public IWorkOrderBasicInfoViewModelParent ParentViewModel { get; set; }
        public PatientDataContract Patient { get; set; }
        public IEnumerable<PrescriptionServiceDataContract> PreselectedPrescriptions { get; set; }
    }
}
