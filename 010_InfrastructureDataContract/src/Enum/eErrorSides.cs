namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Unknown is 0, so a value that is never set reads as Unknown.
    /// </summary>
    public enum eErrorSides
    {
        /// <summary>
        /// Undefined server/client side
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Server side error
        /// </summary>
        Server = 1,
        /// <summary>
        /// Client side error
        /// </summary>
        Client = 2
    }
}
