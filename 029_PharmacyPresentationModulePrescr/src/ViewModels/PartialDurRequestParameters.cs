/*
 * Carries a partial review request: its prescription service, alert, workflow context, analysis
 * options, an accept callback and an optional blocking severity.
 */
using System;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class PartialDurRequestParameters : IDurRequestParameters
    {
        public Action AcceptCommand { get; set; }
        public IWorkflowDataContext WorkflowDataContext { get; set; }
        public Guid? AlertId { get; set; }
        public PrescriptionServiceDataContract PrescriptionServiceDataContract { get; set; }
        public bool ForceAnalysis { get; set; }
        public bool WithEhr { get; set; }
        /// <summary>
        /// Null means unknown. DurResultViewModel keeps Accept disabled until it fills this from
        /// the alerts' most severe level.
        /// </summary>
        public VigilanceBlockingAlertLevel? Severity { get; set; }
    }
}
