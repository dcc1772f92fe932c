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
        Clear,

        /// <summary>
        /// Request to add an item
        /// </summary>
        Add,

        /// <summary>
        /// Request to add an item and sort the list
        /// </summary>
        AddAndSort,

        /// <summary>
        /// Request coming from an add command
        /// </summary>
        AddCommand,

        /// <summary>
        /// Request to apply the parameters
        /// </summary>
        Apply,

        /// <summary>
        /// Request to associate an item
        /// </summary>
        Associate,

        /// <summary>
        /// Request for backward navigation
        /// </summary>
        Backward,

        /// <summary>
        /// Request sent when the view was closed
        /// </summary>
        Closed,

        /// <summary>
        /// Request coming from a content command
        /// </summary>
        ContentCommand,

        /// <summary>
        /// Request sent when the context changed
        /// </summary>
        ContextChanged,

        /// <summary>
        /// Default request
        /// </summary>
        Default,

        /// <summary>
        /// Request coming from a delete command
        /// </summary>
        DeleteCommand,

        /// <summary>
        /// Request for direct navigation
        /// </summary>
        Direct,

        /// <summary>
        /// Request to display the view
        /// </summary>
        Display,

        /// <summary>
        /// Request to display a given view
        /// </summary>
        DisplayView,

        /// <summary>
        /// Request for forward navigation
        /// </summary>
        Forward,

        /// <summary>
        /// Request to go back to the previous view
        /// </summary>
        GoBackward,

        /// <summary>
        /// Request for the initial view
        /// </summary>
        InitialView,

        /// <summary>
        /// Request to invoke an action
        /// </summary>
        Invoke,

        /// <summary>
        /// Request to load the data
        /// </summary>
        Load,

        /// <summary>
        /// Request for modal navigation
        /// </summary>
        Modal,

        /// <summary>
        /// Request for navigation on behalf of another view
        /// </summary>
        NavigateFor,

        /// <summary>
        /// Request for a new item
        /// </summary>
        New,

        /// <summary>
        /// Request for a new item in an explicit state
        /// </summary>
        NewExplicitState,

        /// <summary>
        /// Request for a new item created at run time
        /// </summary>
        NewRuntime,

        /// <summary>
        /// Request for a new search
        /// </summary>
        NewSearch,

        /// <summary>
        /// Normal request
        /// </summary>
        Normal,

        /// <summary>
        /// Request that only passes parameters
        /// </summary>
        PassParameters,

        /// <summary>
        /// Request to release the view
        /// </summary>
        Release,

        /// <summary>
        /// Request to navigate to a new view
        /// </summary>
        RequestNavigateNew,

        /// <summary>
        /// Request to navigate to an existing view
        /// </summary>
        RequestNavigateTo,

        /// <summary>
        /// Request for a selection
        /// </summary>
        SelectionRequestType,

        /// <summary>
        /// Request to set the view active
        /// </summary>
        SetActive,

        /// <summary>
        /// Request to set the context
        /// </summary>
        SetContext,

        /// <summary>
        /// Request for synchronization
        /// </summary>
        Synchronization,

        /// <summary>
        /// Request sent when the view was activated
        /// </summary>
        ViewActivated,

        /// <summary>
        /// Request sent when the view was brought forward
        /// </summary>
        ViewBrought,

        /// <summary>
        /// Request coming from a workflow
        /// </summary>
        Workflow
    }
}
