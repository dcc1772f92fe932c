/*
 * Decides whether to warn that billing should wait for every workflow. It returns true only when
 * at least one prescription workflow has no billing notification and at least one
 * professional-service workflow has one. Once either flag is true it stops being re-checked, and
 * an empty collection yields false.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.Presentation.ViewModel
{
    public static class WorkflowDataViewModelCollectionExtensions
    {
        public static bool IsDisplayWarningWaitAllWorkflowForBilling(this IEnumerable<WorkflowDataViewModel> workflowDataViewModelCollection)
        {
            var result = false;
            var hasProfessionalServiceNotification = false;
            var hasPrescriptionServicNotification = false;
            foreach (var item in workflowDataViewModelCollection)
            {
                // A prescription workflow that has no notifications, or only non-billing ones,
                // sets the flag. Otherwise the flag stays false and the next prescription workflow
                // is checked.
                if (!hasPrescriptionServicNotification && item.WorkflowType.IsPrescriptionWorkflow())
                {
                    if (item.Notifications.Count == 0)
                        hasPrescriptionServicNotification = true;
                    else
                        hasPrescriptionServicNotification = item.Notifications.All(i => !(i is BillingNotificationViewModel));
                }
                if (!hasProfessionalServiceNotification && item.WorkflowType.IsProfessionalServiceWorkflow())
                {
                    // A professional-service workflow with no notifications leaves the flag false.
                    // The flag becomes true only when some notification is a
                    // BillingNotificationViewModel.
                    if (item.Notifications.Count == 0)
                        hasProfessionalServiceNotification = false;
                    else
                        hasProfessionalServiceNotification = item.Notifications.Any(i => i is BillingNotificationViewModel);
                }
            }
            if (hasProfessionalServiceNotification && hasPrescriptionServicNotification)
            {
                result = true;
            }

            return result;
        }
    }
}
