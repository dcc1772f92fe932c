namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the INotificationRecipientViewModel.
    /// </summary>
    public interface INotificationRecipientViewModel
    {
        /// <summary>
        /// can save email flag
        /// </summary>
        /// <returns>true if recepients email is it not null value</returns>
        bool CanSaveEmailToPatientFile();

        /// <summary>
        /// Refreshes can save email flag
        /// </summary>
        void RefreshCanSaveEmailToPatientFile();

        /// <summary> Execute SaveCommand event. </summary>
        void SaveCommandCanExecuteRefresh();

    }
}
