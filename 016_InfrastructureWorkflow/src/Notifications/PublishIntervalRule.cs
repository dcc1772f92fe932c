namespace Infrastructure.Workflow.Notifications
{
    /// <summary>
    /// Publish Interval Parameter for rules
    /// </summary>
    public struct PublishIntervalRule
    {
        /// <summary>
        /// Value of the workflow count max for the rule
        /// </summary>
        public int WorkflowsCountMaxValue;

        /// <summary>
        /// Value of the interval setting for the rule
        /// </summary>
        public int IntervalInMilliseconds;
    }
}
