namespace Pharmacy.Presentation.ViewportManager
{
    #region using

    #endregion using

    /// <summary>
    /// Defines the viewport event type.
    /// </summary>
    public enum ViewportEventType
    {
        /// <summary>
        /// No specific navigation event type, mostly used for all event type
        /// </summary>
        None,

        /// <summary>
        /// Click navigation
        /// </summary>
        Click,

        /// <summary>
        /// Double click navigation
        /// </summary>
        DoubleClick
    }
}
