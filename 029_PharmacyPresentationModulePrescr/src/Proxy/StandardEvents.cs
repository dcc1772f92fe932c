using Pharmacy.DataContract.Workflow.Definition.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    /// <summary>
    /// Request and parameter names of the update transfer prescription workflow, as its
    /// definition declares them.
    /// </summary>
    public static class StandardEvents
    {
        public const string PrescriptionServiceWithTransferDataContractKey = UpdateTransferPrescriptionWorkflowDefinition.PrescriptionServiceWithTransferDataContractRequest;

        public const string UpdateTransferContextKey = UpdateTransferPrescriptionWorkflowDefinition.UpdateTransferContextParameter;

        public const string PrescriptionIdentifierKey = "PrescriptionIdentifier";

        public const string PrescriptionRxNumberKey = "PrescriptionRxNumber";

        public const string PrescriptionTxNumberKey = "PrescriptionTxNumber";
    }
}
