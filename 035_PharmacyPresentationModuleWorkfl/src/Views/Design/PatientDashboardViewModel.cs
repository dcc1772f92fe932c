/*
 * Holds four notification collections of the dashboard's categories and fills each one in the
 * constructor with placeholder entries. It raises no change notification, so the collections are
 * meant to be assigned once and only have items added.
 */
using System.Collections.ObjectModel;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Workflow.Views.Design
{
    public class PatientDashboardViewModel
    {
        public ObservableCollection<NotificationBaseViewModel> QuestionNotifications { get; set; }
        public ObservableCollection<NotificationBaseViewModel> VigilanceNotifications { get; set; }
        public ObservableCollection<NotificationBaseViewModel> InformationNotifications { get; set; }
        public ObservableCollection<NotificationBaseViewModel> AccumulateClaimNotifications { get; set; }

        public PatientDashboardViewModel()
        {
            QuestionNotifications = new ObservableCollection<NotificationBaseViewModel>();
            VigilanceNotifications = new ObservableCollection<NotificationBaseViewModel>();
            InformationNotifications = new ObservableCollection<NotificationBaseViewModel>();
            AccumulateClaimNotifications = new ObservableCollection<NotificationBaseViewModel>();
            // Each pass adds one item to every list, so all four end with exactly four entries.
            // Every item is a FaultViewModel built from a new empty fault contract with null for
            // both other arguments, whatever the list's category.
            for (int i = 0; i < 4; i++)
            {
                QuestionNotifications.Add(new FaultViewModel(new DataContract.Workflow.FaultExceptionNotificationDataContract(), null, null));
                VigilanceNotifications.Add(new FaultViewModel(new DataContract.Workflow.FaultExceptionNotificationDataContract(), null, null));
                InformationNotifications.Add(new FaultViewModel(new DataContract.Workflow.FaultExceptionNotificationDataContract(), null, null));
                AccumulateClaimNotifications.Add(new FaultViewModel(new DataContract.Workflow.FaultExceptionNotificationDataContract(), null, null));
            }
        } 
    }
}
