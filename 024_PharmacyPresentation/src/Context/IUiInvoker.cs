namespace Pharmacy.Presentation.Context
{
    /// <summary>
    /// Generic interface used to invoke an action on the UI thread
    /// </summary>
    public interface IUiInvoker
    {
        /// <summary>
        /// Invokes an action on the UI Thread
        /// </summary>
        /// <param name="action">The action</param>
        void InvokeAction(System.Action action);
    }
}
