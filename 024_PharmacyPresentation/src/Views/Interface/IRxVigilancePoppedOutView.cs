namespace Pharmacy.Presentation.Views.Interface
{
    /// <summary>
    /// Interface of the pop up Rx Vigilance view
    /// </summary>
    public interface IRxVigilancePoppedOutView
    {
        /// <summary>
        /// Show the pop up.
        /// </summary>
        /// <param name="vm">The Rx Vigilance view model</param>
        void Show(IRxVigilanceViewModel vm);
    }
}
