/*
 * A workflow activity that reads a notification name and hands it to the workflow event manager
 * extension from the activity context.
 */
using System.Activities;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Notifications
{
    public sealed class RemoveNotificationByName: NativeActivity
    {
        public InArgument<string> NotificationName { get; set; }
        
        protected override void Execute(NativeActivityContext context)
        {

            var name = context.GetValue(NotificationName);

            // Null or empty names are ignored.
            if (!string.IsNullOrEmpty(name))
            {
                context.GetExtension<IWorkflowEventManager>().ManageNotification(name);
            }

        }
    }
}
