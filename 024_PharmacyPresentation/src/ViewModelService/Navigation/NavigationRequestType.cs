namespace Pharmacy.Presentation.ViewModelService.Navigation
{
    /// <summary>
    /// Defines the navigation request type.
    /// </summary>
    public enum NavigationRequestType
    {
        /// <summary>
        /// Request for focus navigation
        /// </summary>
        Focus,

        /// <summary>
        /// Request for navigation
        /// </summary>
        Navigate,

        /// <summary>
        /// Request for refreshing
        /// </summary>
        Refresh,

        /// <summary>
        /// Remove the navigation
        /// </summary>
        Clear
    }
}
