#region using directives

using Infrastructure.DataContract.Workflow;

#endregion

namespace Infrastructure.Workflow.Client.Event
{
    /// <summary>
    /// Event for MilestoneUpdate
    /// </summary>
    public class MilestoneUpdateArgument
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="milestoneUpdate">the milestone update</param>
        public MilestoneUpdateArgument(MilestoneUpdate milestoneUpdate)
        {
            // The value is stored as given and never checked for null.
            MilestoneUpdate = milestoneUpdate;
        }

        /// <summary>
        /// Gets the milestone update
        /// </summary>
        public MilestoneUpdate MilestoneUpdate { get; private set; }
    }
}
