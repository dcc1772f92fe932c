namespace Infrastructure.DataContract.Common
{
    // Can be used for both filters and actions
    public enum ImageSize
    {
        /// <summary>
        /// Zero means no size, which is meaningful for actions only.
        /// </summary>
        None = 0,  // This value can only be used for actions
        Large = 1,
        Small = 2
    };
}
