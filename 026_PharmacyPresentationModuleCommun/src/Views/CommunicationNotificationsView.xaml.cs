using System;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Communications.Interface;

namespace Pharmacy.Presentation.Module.Communications.Views
{
    /// <summary>
    /// The patients' communication notifications, in the mail view's tab and in the patient file.
    /// </summary>
    public partial class CommunicationNotificationsView : UserControl
    {
        public CommunicationNotificationsView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreateByInterface<ICommunicationNotificationsViewModel>();
        }

        private ICommunicationNotificationsViewModel ViewModel => DataContext as ICommunicationNotificationsViewModel;

        /// <summary>
        /// Each showing of the tab starts from the default filters (the last month, the active patient in a
        /// patient file) and reads their first page.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ViewModel?.SetNotificationsData();
        }

        /// <summary>
        /// A picked date reaches the view model after this event, so the check runs once the binding has
        /// pushed it; the notifications are read again only when a date differs from the last read.
        /// </summary>
        private void OnDateFilterChanged(object sender, SelectionChangedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (ViewModel != null && ViewModel.IsDateFiltersChanged())
                {
                    ViewModel.ApplyFilters();
                }
            }));
        }
    }
}
