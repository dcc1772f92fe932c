namespace Infrastructure.DataContract.Messaging.SecureMail
{
    /// <summary>
    /// Provides values indicating the status of messages.
    /// </summary>
    [System.Flags]
    public enum MessageFlags
    {
        /// <summary>
        /// Default value for Domain.Settings.Flags.
        /// </summary>
        None = 0,
        /// <summary>
        /// Message has been read.
        /// </summary>
        Seen = 1 << 0,
        /// <summary>
        /// Message has been answered.
        /// </summary>
        Answered = 1 << 1,
        /// <summary>
        /// Message is "flagged" for user attention. Usually used
        /// as a sign of high importance.
        /// </summary>
        Flagged = 1 << 2,
        /// <summary>
        /// Message is marked as deleted.
        /// </summary>
        Deleted = 1 << 3,
        /// <summary>
        /// Message is a draft.
        /// </summary>
        Draft = 1 << 4,
        /// <summary>
        /// Message was recently arrived.
        /// </summary>
        Recent = 1 << 5,
        /// <summary>
        /// Session supports user defined flags.
        /// </summary>
        UserDefined = 1 << 6,

        HasAttachment = 1 << 7
    }
}
