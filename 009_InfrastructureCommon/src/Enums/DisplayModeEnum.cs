namespace Infrastructure.Common.Enums
{
    /// <summary>
    /// Normal is the default value.
    /// </summary>
    public enum DisplayModeEnum
    {
        /// <summary>
        /// normal.
        /// </summary>
        Normal,

        /// <summary>
        /// exclude suspend
        /// </summary>
        ExcludeSuspend,

        /// <summary>
        /// Abort, suspend resume.
        /// </summary>
        AbortSuspendResume,
    }
}
