/*
 * Forwards a patient-changed workflow event to the application's event manager as a
 * PatientNotificationEvent that carries the event data.
 */
using Infrastructure.WPF.PrismEvent;
using Infrastructure.Workflow.Client;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Helpers
{
    public static class WorkflowEventHelper
    {
        public static void ProcessPatientChanged(WorkflowEventArgs workflowEventArgs, IEventManager eventManager)
        {
            // If the data is not a PatientNotificationDataContract, the cast yields null and the
            // event is still published with a null notification.
            var patientNotification = workflowEventArgs.WorkflowEvent.Data as PatientNotificationDataContract;
            eventManager.Publish(new PatientNotificationEvent
                {
                    PatientNotification = patientNotification
                });
        }
    }
}
