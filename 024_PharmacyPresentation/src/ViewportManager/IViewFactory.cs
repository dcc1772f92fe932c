namespace Pharmacy.Presentation.ViewportManager
{
    #region using
    using Infrastructure.WPF.ViewModelService;
    using Infrastructure.Workflow.Client.Interface;
    #endregion using

    /// <summary>
    /// Defines the objet capable of creating a view welll prepared with the supporting view model.
    /// </summary>
    public interface IViewFactory
    {
        #region Methods

        /// <summary>
        /// Registers a view in the view factory process.
        /// </summary>
        /// <param name="properties">The view properties to register.</param>
        void RegisterModalView(ViewProperties properties);

        /// <summary> 
        /// Registers a view in the view factory process.
        /// </summary>
        /// <param name="registerInRegionManager">Indicates if the view must be registered in the PRISM region manager.</param>
        /// <param name="properties">The view properties to register.</param>
        void RegisterView(bool registerInRegionManager, ViewProperties properties);

        /// <summary>
        /// Gets a view properties indexed by view identifier.
        /// </summary>
        /// <param name="viewIdentifier">The view identifier.</param>
        /// <returns>Returns the view properties indexed by view identifier; Otherwise null.</returns>
        ViewProperties GetViewProperties(ViewportViews viewIdentifier);

        /// <summary>
        /// Returns the report view's view identifier associated with the Workflow
        /// </summary>
        /// <param name="workflow">The workflow data context.</param>
        /// <returns></returns>
        ViewportViews GetViewIdentifierForWorkflow(IWorkflowDataContext workflow);
        #endregion methods
    }
}
