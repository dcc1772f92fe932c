namespace Infrastructure.DataContract.Workflow.Notification
{
    /// <summary>
    /// The workflow phase at which a notification is raised.
    /// </summary>
    public enum NotificationStep
    {
        Validation,
        Dur,
        Communication,
        Receipt,
        SignOff,
        TransferOut
    }
}
