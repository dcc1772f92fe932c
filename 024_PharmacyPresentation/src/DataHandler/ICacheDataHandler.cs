namespace Pharmacy.Presentation.DataHandler
{
    /// <summary>
    /// A client cache kept in step with the pharmacy notifications.
    /// </summary>
    public interface ICacheDataHandler
    {
        /// <summary>
        /// Brings the cache up to date.
        /// </summary>
        void SyncCache();
    }
}
