/*
 * Hosts a PatientMessageViewModel as its DataContext and drives a sender-filter popup: a button
 * opens it, and a change of the filter selection closes it. As a Prism navigation target, it
 * accepts every request and does nothing on arrival or departure.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Communications.ViewModels;


namespace Pharmacy.Presentation.Module.Communications.Views
{
    /// <summary>
    /// Interaction logic for PatientMessageView.xaml
    /// </summary>
    public partial class PatientMessageView : UserControl, INavigationAware
    {
        public PatientMessageView()
        {
            InitializeComponent();

            this.DataContext = ViewModelCreator.TryCreateWithModelFactory<PatientMessageViewModel>();
        }

        #region Filter by Sender

        private void FilterBySenderButtonOnClick(object sender, RoutedEventArgs e)
        {
            this.FilterBySenderDialogPopup.IsOpen = true;
        }

        private void SenderFilterOnSelected(object sender, RoutedEventArgs e)
        {
            System.Collections.IList addedItems = ((SelectionChangedEventArgs)e).AddedItems;
            System.Collections.IList removedItems = ((SelectionChangedEventArgs)e).RemovedItems;

            // A change that adds exactly one item and removes none, such as a first pick, keeps
            // the popup open. Switching senders (one added, one removed) or clearing the selection
            // closes it.
            if (addedItems != null && removedItems != null && addedItems.Count == 1 && removedItems.Count == 0)
            {
                //Ignore
                return;
            }

            this.FilterBySenderDialogPopup.IsOpen = false;
        }

        #endregion


        public void OnNavigatedTo(NavigationContext navigationContext)
        {

        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for any navigation request.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
