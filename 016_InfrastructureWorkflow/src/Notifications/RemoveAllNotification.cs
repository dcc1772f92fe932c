using Infrastructure.Workflow.Interfaces;
using System.Activities;

namespace Infrastructure.Workflow.Notifications
{
    /// <summary>
    /// Activité qui retire toutes les notifications du workflow en cours
    /// </summary>
    public class RemoveAllNotification : NativeActivity
    {
        /// <summary>
        /// Asks the workflow's event manager extension to handle every pending notification of the
        /// running workflow; the extension must be registered or GetExtension returns null.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            context.GetExtension<IWorkflowEventManager>().ManageAllNotifications();
        }
    }
}
