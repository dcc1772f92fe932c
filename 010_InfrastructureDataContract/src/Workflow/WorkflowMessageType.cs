namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// The kind of message box a workflow asks the client to show.
    /// </summary>
    public enum WorkflowMessageType
    {
        Ok,
        YesNo,
        List,
        Warning
    }

    /// <summary>
    /// Stored as a short. None (0) means no answer has been given.
    /// </summary>
    public enum WorkflowMessageTypeResponse : short
    {
        None,
        Ok,
        Yes,
        No,
        Cancel,
        ApplyOption,
        Complete = 6,
        /// <summary>
        /// The answer carries the options chosen in a list and a typed text.
        /// </summary>
        ListAndInputResponse = 7
    }
}
