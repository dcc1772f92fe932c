/*
 * Chooses which notification status template a WPF list shows for each item, accepting either a
 * notification item view model or a bare status value. The five templates are assigned from
 * outside through properties. The selector first checks the shared list of uncompleted statuses,
 * then falls back to a switch over individual statuses, and anything unmatched gets an empty
 * template.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Module.Communications.ViewModels;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Communications.Views
{
    public class NotificationStatusTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NotificationSentDataTemplate { get; set; }
        public DataTemplate NotificationCompletedDataTemplate { get; set; }
        public DataTemplate NotificationErrorDataTemplate { get; set; }
        public DataTemplate NotificationUnsubscribedDataTemplate { get; set; }
        public DataTemplate NotificationDeclinedDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item yields a fresh empty template rather than null.
            if (item == null)
            {
                return new DataTemplate();
            }

            // Stays Unknown when the item is neither a view model with a notification nor a
            // status, leading to the empty template at the end.
            CommunicationNotificationStatus communicationNotificationStatus = CommunicationNotificationStatus.Unknown;
            
            if (item is CommunicationNotificationsItemViewModel communicationNotificationsItemViewModel 
                && communicationNotificationsItemViewModel.CommunicationNotification != null)
            {
                // A null status on the notification becomes the enum's default value.
                communicationNotificationStatus = 
                    communicationNotificationsItemViewModel.CommunicationNotification.NotificationStatus.GetValueOrDefault();
            }
            else if (item is CommunicationNotificationStatus notStatus)
            {
                communicationNotificationStatus = notStatus;
            }

            // Unknown is filtered out so that, even if it is in the uncompleted list, it still
            // falls through to the empty template instead of the sent one.
            if (UncompletedNotificationStatus.UncompletedNotificationStatusList
                .Where(s => s != CommunicationNotificationStatus.Unknown).Contains(communicationNotificationStatus))
            {
                return NotificationSentDataTemplate;
            }

            switch (communicationNotificationStatus)
            {
                case CommunicationNotificationStatus.Sent:
                case CommunicationNotificationStatus.Delivered:
                case CommunicationNotificationStatus.WaitingToSend:
                    return NotificationSentDataTemplate;
                case CommunicationNotificationStatus.Completed:
                    return NotificationCompletedDataTemplate;
                case CommunicationNotificationStatus.Error:
                    return NotificationErrorDataTemplate;
                case CommunicationNotificationStatus.BlackListed:
                    return NotificationUnsubscribedDataTemplate;
                case CommunicationNotificationStatus.Declined:
                    return NotificationDeclinedDataTemplate;
            }

            return new DataTemplate();
        }
    }
}
