using Pharmacy.DataContract.Prescription;

namespace Infrastructure.Workflow.Client.Interface.Prescription
{
    /// <summary>
    /// Interface for the prescription proxy
    /// </summary>
    public interface IPrescriptionWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// Determines whether this instance [can save prescription].
        /// </summary>
        /// <returns>
        ///    <c>true</c> if this instance [can save prescription]; otherwise, <c>false</c>.
        /// </returns>
        bool CanSavePrescription(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Saves the prescription.
        /// </summary>
        void SavePrescription(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Cancel the save prescription.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        void CancelSavePrescription(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Gets the prescription service data contract request.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        /// <returns></returns>
        string GetPrescriptionServiceDataContractRequest(IWorkflowDataContext workflowDataContext = null);

        /// <summary>
        /// Checks the dur.
        /// </summary>
        /// <param name="prescriptionServiceDataContract">The prescription service data contract.</param>
        void CheckDur(IWorkflowDataContext workflowDataContext,
            PrescriptionServiceDataContract prescriptionServiceDataContract);

        /// <summary>
        /// Gets the dur check request data contract json presentation.
        /// </summary>
        /// <returns></returns>
        string CheckDurRequest();

        /// <summary>
        /// Evaluate the price code
        /// </summary>
        void EvaluatePriceCode(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Gets the get price code request data contract.
        /// </summary>
        /// <returns>Json string value.</returns>
        string EvaluatePriceCodeRequest();

        /// <summary>
        /// Put the calculated price code inside the request
        /// </summary>
        void PutPriceCode(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Gets the put price code request data contract.
        /// </summary>
        /// <returns>Json string value.</returns>
        string PutPriceCodeRequest();
 
        /// <summary>
        /// Determines whether this instance [can cancel prescription].
        /// </summary>
        /// <returns>
        ///    <c>true</c> if this instance [can cancel prescription]; otherwise, <c>false</c>.
        /// </returns>

        bool CanCancelPrescription(IWorkflowDataContext workflowDataContext);
 
        /// <summary>
        /// Nms Send With Du 
        /// </summary>
        void NmsSendWithDu(IWorkflowDataContext workflowDataContext);
    }
}
