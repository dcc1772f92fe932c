using System.Activities;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Enum;

namespace Infrastructure.Workflow.Activities
{
    /// <summary>
    /// A custom code activity that updates the milestone state for a workspace instance.
    /// </summary>
    public class UpdateMilestoneState : CodeActivity
    {
        #region Input/Output Parameters

        /// <summary>
        /// The step of this activity.
        /// </summary>
        [RequiredArgument]
        public InArgument<NotificationStep> StepName { get; set; }

        /// <summary>
        /// The state of the step.
        /// </summary>
        [RequiredArgument]
        public InArgument<ActivityStatus> StepState { get; set; }

        /// <summary>
        /// The manual milestone name.
        /// </summary>
        //Don't match with Required argument, means that the X_Milestone must have been added using UpdateMileStone with milestoneName in X_Event before this
        public InArgument<string> ManualMilestoneName { get; set; }

        #endregion

        #region Overrides

        /// <summary>
        /// Override the Execute method and place your custom logic here.
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(CodeActivityContext context)
        {
            using (new ThreadHelper(context.GetWorkflowInstanceId()))
            {
                // Both arguments are required and cannot be unbound.
                NotificationStep stepName = StepName.Get(context);
                ActivityStatus stepState = StepState.Get(context);
                // An unbound ManualMilestoneName sends an empty string rather than null.
                string milestoneName = string.Empty;
                if (ManualMilestoneName != null)
                {
                    milestoneName = ManualMilestoneName.Get(context);
                }

                // The static overload lets other activities report milestone state directly.
                Execute(context, new ActivityStateArgs(stepName, stepState, milestoneName));
            }
        }
        #endregion // Overrides

        #region Methods

        /// <summary>
        /// Call internal method to update the milestone state in the notification pool
        /// </summary>
        /// <param name="context"></param>
        /// <param name="activityStateArgs"></param>
        public static void Execute(CodeActivityContext context, ActivityStateArgs activityStateArgs)
        {
            IWorkflowEventManager masterEventManager = context.GetExtension<IWorkflowEventManager>();
            // The milestone state change reaches the notification pool only through this event.
            masterEventManager.ActivityStateChangedEvent.Raise(context, activityStateArgs);
        }
        #endregion // Methods

    }
}
