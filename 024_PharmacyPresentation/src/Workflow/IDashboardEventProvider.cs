/*
 * Contract for an object that receives workflow events. It has a settable Subscribed flag, a
 * read-only SubscriptionType of combinable flags stating which events it wants, and one handler
 * per event kind, each taking the sender and that event's payload.
 */
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Workflow
{
    public interface IDashboardEventProvider
    {
        bool Subscribed { get; set; }

        /// <summary>
        /// Getter only, so the implementer alone fixes its event mask.
        /// </summary>
        SubscriptionType SubscriptionType { get; }

        void OnWorkflowItemCollectionUpdated(object sender, List<IWorkflowDataContext> workflowDataContexts);

        void OnMilestoneUpdated(object sender, MilestoneUpdateArgument milestoneUpdateArgument);

        void OnWorkflowCreated(object sender, WorkflowCreateEventArgs e);

        void OnWorkflowDeleted(object sender, WorkflowDeleteEventArgs e);

        void OnWorkflowRefresh(object sender, WorkflowRefreshEventArgs e);

        void OnWorkflowRefreshNotifications(object sender, WorkflowRefreshEventArgs e);

        void OnPrescriptionServicePersisted(object sender, PrescriptionServiceDataContract prescriptionService);
    }
}
