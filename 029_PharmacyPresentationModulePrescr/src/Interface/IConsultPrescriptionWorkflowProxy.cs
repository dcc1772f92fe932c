/*
 * Declares the workflow proxy for consulting a prescription by Rx number or Dis numbers with a
 * source service. Separate cancel and close calls take the running workflow data context.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IConsultPrescriptionWorkflowProxy : IWorkflowEntityProxyBase
    {
        void ConsultPrescription(WorkflowMasterIdentifier workflowMasterIdentifier, long rxNumber,
            string rxDisNumber, string txDisNumber, bool isDevice,
            PrescriptionServiceDataContract prescriptionSource, bool getDetailOnly, bool displayImportOptionMode);

        void CancelConsultPrescription(IWorkflowDataContext workflowDataContext);

        void CloseConsultPrescription(IWorkflowDataContext workflowDataContext);
    }
}
