using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Helpers.Interface
{
    /// <summary>
    /// To track user searches
    /// </summary>
    public interface IAnalyticsHelper
    {
        /// <summary>
        /// Send trace when user click products
        /// </summary>
        /// <param name="searchString">Search term used by the user</param>
        /// <param name="productDescription">Description of product selected</param>
        /// <param name="selectedIndex">Index of product selected</param>
        /// <param name="isFavorite">Flag if the product is favorite in inventory or not</param>
        /// <param name="priority">Priority selected</param>
        /// <param name="containedInSeeMore">Flag if the product description is contained in "See more..." or not</param>
        void SendProductSearchAsync(string searchString, string productDescription, int selectedIndex, bool isFavorite, int? priority, bool containedInSeeMore);

        /// <summary>
        /// Ssends the metrics asynchronous.
        /// </summary>
        /// <param name="metricName">Name of the metric.</param>
        /// <param name="totalTime">The total time (in ms).</param>
        void SendMetricsAsync(string metricName, long totalTime);

        /// <summary>
        /// Send Navigation Tracking
        /// </summary>
        /// <param name="activity">Application Context State.</param>
        void SendNavigationAsync(ApplicationContextState activity);
    }
}
