namespace Pharmacy.Presentation.TorsaTro.Notification
{
    /// <summary>
    /// Interface for the TorsaTro notification client
    /// </summary>
    public interface ITorsaTroNotificationClient
    {
        /// <summary>
        /// Initialize the client for TorsaTro
        /// </summary>
        void Initialize();
    }
}
