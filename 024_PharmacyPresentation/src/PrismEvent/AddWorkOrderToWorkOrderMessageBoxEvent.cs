/*
 * A Prism event that is its own payload and carries a work order data contract and a patient data
 * contract, so subscribers receive both in one publish.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;


namespace Pharmacy.Presentation.PrismEvent
{
    public class AddWorkOrderToWorkOrderMessageBoxEvent : CompositePresentationEvent<AddWorkOrderToWorkOrderMessageBoxEvent>
    {
        public WorkOrderDataContract WorkOrder { get; set; }
        public PatientDataContract Patient { get; set; }
        
    }
}
