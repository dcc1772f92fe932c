namespace Pharmacy.Presentation.ViewportManager
{
    #region using
    using Infrastructure.WPF.ViewModelService;
    using System;
    using System.Collections.Generic;
    #endregion using

    /// <summary>
    /// Defines the interface of the viepwort manager.
    /// </summary>
    public interface IViewportManager
    {
        #region Properties

        /// <summary>
        /// Gets or sets the current view indexed by viewport region enscapsulated in a tuple. The key is the viewport identifier.
        /// </summary>
        Dictionary<string, Tuple<ViewportViews, IViewModel>> CurrentView { get; set; }

        #endregion Properties

        #region Methods


        /// <summary>
        /// Requests the navigation operation on the viewport at the specified region.
        /// </summary>
        /// <param name="viewIdentifier">The view identifier to bind to the viewport.</param>
        /// <param name="parameterCollection">The parameter collection to apply to the provided view.</param>
        /// <param name="entityIdentifier">The entity identifier.</param>
        /// <returns>Returns if the request has succeeded. If navigation occur a true boolean value is returned.</returns>
        bool RequestNavigate(ViewportViews viewIdentifier, ViewParameterCollection parameterCollection = null, Guid entityIdentifier = new Guid());

        /// <summary>
        /// Requests the viewport to do interation in the proxy part of the particular viewport.
        /// </summary>
        /// <param name="viewIdentifier">The view identifier to bind to the viewport.</param>
        /// <param name="parameterCollection">The parameter collection to apply to the provided view.</param>
        /// <returns>Returns if the request has succeeded. If navigation occur a true boolean value is returned.</returns>
        bool RequestInteraction(ViewportViews viewIdentifier,ViewParameterCollection parameterCollection);
        #endregion methods
    }
}
