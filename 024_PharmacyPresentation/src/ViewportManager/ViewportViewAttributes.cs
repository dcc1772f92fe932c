namespace Pharmacy.Presentation.ViewportManager
{
    #region using
    #endregion using

    /// <summary>
    /// Defines viewport view attribute indicationg if a view is a web view or a windows view.
    /// <para />
    /// This attribute is used in the ViewFactory to register the view models which can be used
    /// in both kind of view, namely EOBrowser and Windows.
    /// </summary>
    public enum ViewportViewAttributes
    {
        /// <summary>
        /// The view is a Windows view exclusively.
        /// </summary>
        Windows,

        /// <summary>
        /// The view is a EOBrowser view exclusively.
        /// </summary>
        Web
    }
}
