using Pharmacy.DataContract.Prescription;
using Microsoft.Practices.Prism.Events;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Get list selected prescription event
    /// </summary>
    public class GetListSelectedPrescriptionEvent : CompositePresentationEvent<GetListSelectedPrescriptionEvent>
    {
        /// <summary>
        /// Initialize the event record
        /// </summary>
        public GetListSelectedPrescriptionEvent()
        {
            // Defaults match the optional parameters of the other constructor, except that
            // withDetail must be given there.
            WithDetail = false;
            IncludeOnlyChecked = false;
            ResetCheckedList = true;
            LocalOnly = true;
            ExcludeServicesExecutingWorkflow = true;
            ExcludeServicesExecutingWorkflowDisplayNotification = true;
            IncludeRxDeleted = false;
            // None means no workflow asked for the list.
            RequestedActionWorkflowType = WorkflowType.Unknown;
        }

        /// <summary>
        /// Initialise the event record
        /// </summary>
        /// <param name="withDetail">Get service in detail with associated Activities</param>
        /// <param name="includeOnlyChecked">Include only the checked service</param>
        /// <param name="resetCheckedList">Reset the list of checked service</param>
        /// <param name="localOnly">Only return the prescription service locked by this workstation</param>
        /// <param name="excludeServicesExecutingWorkflow">True if we exclude services that were currently executing a workflow</param>
        /// <param name="includeRxDeleted">True if we want to include Rx deleted</param>
        /// <param name="excludeServicesExecutingWorkflowDisplayNotification">Only show the exclude service executing workflow notification when this parameter is true</param>
        /// <param name="requestedActionWorkflowType">The workflow type requesting this action</param>
        public GetListSelectedPrescriptionEvent(bool withDetail, bool includeOnlyChecked = false, bool resetCheckedList = true, bool localOnly = true, bool excludeServicesExecutingWorkflow = true, bool includeRxDeleted = false, bool excludeServicesExecutingWorkflowDisplayNotification = true, WorkflowType requestedActionWorkflowType = WorkflowType.Unknown)
        {
            WithDetail = withDetail;
            IncludeOnlyChecked = includeOnlyChecked;
            ResetCheckedList = resetCheckedList;
            LocalOnly = localOnly;
            ExcludeServicesExecutingWorkflow = excludeServicesExecutingWorkflow;
            ExcludeServicesExecutingWorkflowDisplayNotification = excludeServicesExecutingWorkflowDisplayNotification;
            IncludeRxDeleted = includeRxDeleted;
            RequestedActionWorkflowType = requestedActionWorkflowType;
        }

        /// <summary>
        /// Get service in detail with the activities
        /// </summary>
        public bool WithDetail
        {
            // The setter is private so subscribers cannot change the request options they receive.
            get;
            private set;
        }

        /// <summary>
        /// Include only the checked services
        /// </summary>
        public bool IncludeOnlyChecked
        {
            get;
            private set;
        }

        /// <summary>
        /// Reset the list of checked services
        /// </summary>
        public bool ResetCheckedList
        {
            get;
            private set;
        }

        /// <summary>
        /// Only return the prescription services locked by this workstation
        /// </summary>
        public bool LocalOnly
        {
            // True by default, so only the services this workstation has locked are returned
            // unless the caller says otherwise.
            get;
            private set;
        }

        /// <summary>
        /// True if we exclude services that were already in workflow
        /// </summary>
        public bool ExcludeServicesExecutingWorkflow
        {
            // When true, services already running a workflow are left out of the result.
            get;
            private set;
        }
        /// <summary>
        /// True is we exclude notification when service was executing workflow
        /// </summary>
        public bool ExcludeServicesExecutingWorkflowDisplayNotification
        {
            // Controls only whether the exclusion notice is shown; it has no effect on which
            // services are left out.
            get;
            private set;
        }

        /// <summary>
        /// True if we want to include the Rx deleted
        /// </summary>
        public bool IncludeRxDeleted
        {
            // False by default, so deleted prescriptions are left out.
            get;
            private set;
        }

        /// <summary>
        /// list of Selected Prescription Services
        /// </summary>
        public PrescriptionServiceDataContract[] SelectedPrescriptionServices { get; set; }

        /// <summary>
        /// The workflow type requesting this action
        /// </summary>
        public WorkflowType RequestedActionWorkflowType { get; }
    }
}
