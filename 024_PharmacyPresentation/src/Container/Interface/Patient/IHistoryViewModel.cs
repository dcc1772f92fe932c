namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// A grid of the history of a patient's clinical items, as read from the DIS.
    /// </summary>
    public interface IHistoryViewModel : IContainerViewModel
    {
        /// <summary>
        /// Clears the rows of the grid.
        /// </summary>
        void ResetBinding();
    }
}
