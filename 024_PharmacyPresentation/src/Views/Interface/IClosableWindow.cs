namespace Pharmacy.Presentation.Views.Interface
{
    #region using
    using Pharmacy.DataContract.Prescription;
    #endregion

    /// <summary>
    /// Interface for the closable popup window behaviour.
    /// The window is supposed to be run in modal.
    /// </summary>
    public interface IClosableWindow
    {
        #region Methods
        /// <summary>
        /// Closes the popup.
        /// </summary>
        /// <param name="callComplete">if set to <c>true</c> the popup will ask for the complete of the workflow task.</param>
        /// <param name="displayCounsellingSheetResponse">The response of counselling sheet printing process.</param>
        void Close(bool callComplete, DisplayCounsellingSheetResponseDataContract displayCounsellingSheetResponse = null);
        #endregion
    }
}
