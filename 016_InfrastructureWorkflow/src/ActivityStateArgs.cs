/*
 * Event data naming a notification step, its activity status and, optionally, a manual milestone
 * name.
 */
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Enum;
using System;

namespace Infrastructure.Workflow
{
	public class ActivityStateArgs : EventArgs
	{
        public ActivityStateArgs(NotificationStep activityName, ActivityStatus state, string manualMilestoneName = null)
		{
			ActivityName = activityName;
			State = state;
            ManualMilestoneName = manualMilestoneName;
		}

		public NotificationStep ActivityName { get; set; }

		public ActivityStatus State { get; set; }

        /// <summary>
        /// Set only through the constructor and null when the caller omits it.
        /// </summary>
        public string ManualMilestoneName { get; }
    }
}
