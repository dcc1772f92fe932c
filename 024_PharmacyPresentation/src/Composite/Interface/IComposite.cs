using Infrastructure.Workflow.Client.Event;

namespace Pharmacy.Presentation.Composite.Interface
{
    /// <summary>
    /// IComposite
    /// </summary>
    public interface IComposite
    {
        /// <summary>
        /// OnRefreshState
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnRefreshState(object sender, WorkflowRefreshEventArgs e);

        /// <summary>
        /// OnDataContextStatusChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDataContextStatusChanged(object sender, WorkflowDataContextStatusChanged e);
    }
}
