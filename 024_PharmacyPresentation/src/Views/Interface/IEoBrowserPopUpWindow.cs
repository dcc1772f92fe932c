namespace Pharmacy.Presentation.Views.Interface
{
    /// <summary>
    /// PopUp Window containing an EOBrowser
    /// </summary>
    public interface IEoBrowserPopUpWindow
    {
        /// <summary>
        /// Closes the popup.
        /// </summary>
        void Close();
    }
}
