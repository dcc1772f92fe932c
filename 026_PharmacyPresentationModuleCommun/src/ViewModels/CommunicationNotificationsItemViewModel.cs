using System.Globalization;
using Infrastructure.DataContract.Patient;
using Microsoft.Practices.Prism.ViewModel;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    /// <summary>
    /// One row of the communication notifications grid.
    /// </summary>
    public class CommunicationNotificationsItemViewModel : NotificationObject
    {
        public CommunicationNotificationsItemViewModel(CommunicationNotificationDataContract communicationNotification)
        {
            CommunicationNotification = communicationNotification;
        }

        public CommunicationNotificationDataContract CommunicationNotification { get; private set; }

        /// <summary>
        /// Raised again so the row's texts are shown in the new language.
        /// </summary>
        public void OnLanguageChange(CultureInfo culture)
        {
            RaisePropertyChanged(() => CommunicationNotification);
        }
    }
}
