using System;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// IDurOperation for the DUR of one prescription service of a workflow, raised from a DUR alert.
    /// </summary>
    public class PartialDurOperation : IDurOperation
    {
        public IWorkflowDataContext WorkflowDataContext { get; set; }

        /// <summary>
        /// The notification of the alert that started the analysis.
        /// </summary>
        public Guid AlertId { get; set; }

        public PrescriptionServiceDataContract PrescriptionServiceDataContract { get; set; }

        public bool ForceAnalysis { get; set; }

        /// <summary>
        /// Runs when the user accepts the analysis.
        /// </summary>
        public Action AcceptCommand { get; set; }

        public bool WithEhr { get; set; }

        public VigilanceBlockingAlertLevel Severity { get; set; }
    }
}
