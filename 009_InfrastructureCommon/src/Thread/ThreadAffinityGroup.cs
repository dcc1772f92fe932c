namespace Infrastructure.Common.Thread
{
    /// <summary>
    /// An enumeration of thread affinity groups to help identify the source of a WCF request/response.
    /// Used for setting and getting <see cref="ThreadAffinity"/> objects that track information about
    /// incoming requests.
    /// </summary>
    public enum ThreadAffinityGroup
    {
        /// <summary>
        /// Indicates that the source has not been defined.
        /// </summary>
        Undefined,
        
        /// <summary>
        /// Indicates the source is from an interactive user.
        /// </summary>
        InteractiveAffinity,
        
        /// <summary>
        /// Indicates the source is from the CDM Business / Service Layer.
        /// </summary>
        BatchAffinity,
    }
}
