/*
 * Parameters for loading a patient's work order, with optional invoice-tab selection nested in
 * WorkOrderSelectingParameters.
 */
using System;

namespace Pharmacy.Presentation.Workflow
{
    public class WorkOrderLoadingParameters
    {
        public Guid PatientUniqueId { get; set; }
        public Guid? WorkOrderUniqueId { get; set; }
        public WorkOrderSelectingParameters SelectingParameters { get; set; }
    }

    public class WorkOrderSelectingParameters
    {
        public bool SelectInvoiceTab { get; set; }
        public Guid? InvoiceUniqueId { get; set; }        
    }    
}
