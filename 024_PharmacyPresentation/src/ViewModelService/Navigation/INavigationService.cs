namespace Pharmacy.Presentation.ViewModelService.Navigation
{
    #region using

    using Pharmacy.Presentation.ViewportManager;
    using System;

    #endregion using

    /// <summary>
    /// Defines the interface for the navigation service used by views.
    /// </summary>
    public interface INavigationService
    {
        #region Properties
        /// <summary>
        /// Gets or sets the loading flag of the navigation service. It is writable by callers as
        /// well as readable, and neither RequestNavigate nor AsyncRequestNavigate takes it as a
        /// parameter, so callers cannot assume either method sets or clears it.
        /// </summary>
        bool Loading 
        { get; set; }

        #endregion Properties

        #region methods

        /// <summary>
        /// Requests a navigation operation at the the viewport level.
        /// Note that if the view is not registered in the navigation service then the 
        /// navigation does not occurs.
        /// </summary>
        /// <param name="requestType">The type of the request.</param>
        /// <param name="parameterCollection">The paramater collection associated to the navigation request.</param>
        /// <returns>Returns if the request has succeeded. If navigation occur a true boolean value is returned.</returns>
        NavigationResult RequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection);

        /// <summary>
        /// Requests a navigation operation at the the viewport level.
        /// Note that if the view is not registered in the navigation service then the 
        /// navigation does not occurs.
        /// </summary>
        /// <param name="requestType">The type of the request.</param>
        /// <param name="parameterCollection">The paramater collection associated to the navigation request.</param>
        /// <param name="navigationResultCallback">The callback to be called when navigation response is in.</param>
        void AsyncRequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection, Action<NavigationResult> navigationResultCallback);
        #endregion methods
    }
}
