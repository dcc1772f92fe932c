using System;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.Helper
{
    /// <summary>
    /// Opens the DIS consultation of a prescription summary through the consult prescription
    /// workflow, under the current master workflow.
    /// </summary>
    public class DisPrescriptionHelper : IDisPrescriptionHelper
    {
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly IConsultPrescriptionWorkflowProxy _consultPrescriptionWorkflowProxy;

        public DisPrescriptionHelper(Func<IWorkflowClientController> workflowClientControllerFactory, IConsultPrescriptionWorkflowProxy consultPrescriptionWorkflowProxy)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _consultPrescriptionWorkflowProxy = consultPrescriptionWorkflowProxy;
        }

        /// <summary>
        /// Consults the prescription by its DIS numbers; a registry prescription with no local Rx
        /// number is sent with Rx number 0.
        /// </summary>
        public void StartConsultationDisPrescriptionWorkflow(PrescriptionServiceSummaryDataContract prescriptionServiceSummaryDataContract)
        {
            _consultPrescriptionWorkflowProxy.ConsultPrescription(_workflowClientController.Value.CurrentMasterWorkflowDataContext.MasterIdentifier,
                prescriptionServiceSummaryDataContract.RxNumber?.Value ?? 0,
                prescriptionServiceSummaryDataContract.RxDisNumber,
                prescriptionServiceSummaryDataContract.TxDisNumber,
                prescriptionServiceSummaryDataContract.IsDevice,
                null, false, false);
        }
    }
}
