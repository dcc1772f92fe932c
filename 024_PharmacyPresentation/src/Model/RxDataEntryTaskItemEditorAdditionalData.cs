/*
 * Carries into the Rx data entry task item editor the work order responsible's type and unique id,
 * the prescriptions already in the current work order, and the task item.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction.Enum;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Model
{
    public class RxDataEntryTaskItemEditorAdditionalData
    {
        public WorkOrderResponsibleType WorkOrderResponsibleType { get; set; }
        public Guid WorkOrderResponsibleUniqueId { get; set; }
        public List<Guid> CurrentWorkOrderPrescriptionUniqueIds { get; set; }
        public TaskItemDataContract RxDataEntryTaskItem { get; set; }
    }
}
