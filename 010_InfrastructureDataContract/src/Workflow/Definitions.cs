namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// An activity of a workflow definition that is shown as a milestone, with the states it
    /// reports.
    /// </summary>
    public class ActivityDefinition
    {
        public string Name { get; set; }

        public MilestoneState SupportedMilestone { get; set; }

        /// <summary>
        /// When true the state changes only through notifications, not through activity tracking.
        /// </summary>
        public bool ManageMileStoneStateManually { get; set; }
    }

    /// <summary>
    /// An activity of a workflow definition whose latency is measured.
    /// </summary>
    public class CheckpointDefinition
    {
        public string ActivityName { get; set; }
    }

    /// <summary>
    /// A tag of a workflow definition, at its place in the workflow's tag list.
    /// </summary>
    public class TagDefinition
    {
        public int Index { get; set; }

        public string Name { get; set; }
    }
}
