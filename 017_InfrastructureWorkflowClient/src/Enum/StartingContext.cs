namespace Infrastructure.Workflow.Client.Enum
{
    /// <summary>
    /// StartingContext
    /// </summary>
    public enum StartingContext
    {
        /// <summary>
        /// Resend claim context.
        /// </summary>
        ResendClaim,

        /// <summary>
        /// Refill With Modification context.
        /// </summary>
        RefillWithModif,

        /// <summary>
        /// Stop Status Change context.
        /// </summary>
        StopStatusChange,

        /// <summary>
        /// Modify Rx context.
        /// </summary>
        ModifyRx,

        /// <summary>
        /// Automatic transfer accepted context.
        /// </summary>
        AutomaticTransfer,
        LoadPrescription = 5,
        Start = 6
    }
}
