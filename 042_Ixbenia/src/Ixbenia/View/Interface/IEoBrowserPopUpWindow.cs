namespace Ixbenia.View.Interface
{
    /// <summary>
    /// A pop-up window holding a browser, closed with the others by EoWebBrowserExtension.CloseAllPopup.
    /// </summary>
    public interface IEoBrowserPopUpWindow
    {
        void Close();
    }
}
