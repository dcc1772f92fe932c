/*
 * Carries a work order and a new task item into the work order item selection step.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.Presentation.Model
{
    public class WorkOrderSelectItemAdditionalData
    {
        public WorkOrderDataContract WorkOrder { get; set; }
        public TaskItemDataContract NewTaskItem { get; set; }
    }
}
