using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Common.Event;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IConsultationWorkflowDataContext
    /// </summary>
    public interface IConsultationWorkflowDataContext : IMasterWorkflowDataContext, IObservableWorkflowDataContext
    {
        /// <summary>
        /// Gets or sets the on slave workflow created.
        /// </summary>
        /// <value>On slave workflow created.</value>
        IMultiThreadEvent<WorkflowCreate> OnSlaveWorkflowCreated { get; set; }

        /// <summary>
        /// Gets or sets the on slave workflow ended.
        /// </summary>
        /// <value>On slave workflow ended.</value>
        IMultiThreadEvent<WorkflowEnd> OnSlaveWorkflowEnded { get; set; }

        /// <summary>
        /// Gets or sets the on patient request data.
        /// </summary>
        /// <value>On patient request data.</value>
        IMultiThreadEvent<InitializeRequestDataEventArgs> OnPatientRequestData { get; set; }

        /// <summary>
        /// Gets or sets the on prescription service persisted.
        /// </summary>
        /// <value>On prescription persisted.</value>
        IMultiThreadEvent<PrescriptionServiceDataContract> OnPrescriptionServicePersisted { get; set; }

        /// <summary>
        /// On the workflow data context status changed event handler.
        /// </summary>
        IMultiThreadEvent<WorkflowDataContextStatus> OnWorkflowDataContextStatusChangedHandler { get; set; }
    }
}
