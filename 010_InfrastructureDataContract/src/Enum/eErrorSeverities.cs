namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Error severity level
    /// </summary>
    public enum eErrorSeverities
    {
        /// <summary>
        /// Undefined severity level
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Informational Level
        /// </summary>
        Information = 1,
        /// <summary>
        /// Warning Level
        /// </summary>
        Warning = 2,
        /// <summary>
        /// Error Level
        /// </summary>
        Error = 3,
    }
}
