/*
 * Code-behind for the availability search view. It sets the view model as DataContext, focuses the
 * Cancel button once the view has loaded, blocks every dialog the schedule view would open, and
 * passes the schedule view's visible range to the view model whenever it changes.
 */
using System;
using Pharmacy.Presentation.Helpers;
using System.Linq.Expressions;
using Pharmacy.Presentation.Module.Agenda.ViewModels;
using System.Windows;

namespace Pharmacy.Presentation.Module.Agenda.Views
{
    /// <summary>
    /// Logique d'interaction pour AgendaAvailabilitySearchView.xaml
    /// </summary>
    public partial class AgendaAvailabilitySearchView
    {

        #region [ Constructors ]

        public AgendaAvailabilitySearchView()
        {
            // The DataContext is assigned before InitializeComponent, so XAML bindings resolve
            // against the view model as soon as they are created.
            DataContext = ViewModelCreator.TryCreate<AgendaAvailabilitySearchViewModel>();

            InitializeComponent();

            // Set focus to Cancel button when view is loaded
            Loaded += delegate (object o, RoutedEventArgs e) { this.Dispatcher.BeginInvoke(new Action(() => { this.CancelButton.Focus(); })); };

        }

        #endregion

        #region [ Class Events ]

        private void ScheduleView_ShowDialog(object sender, Telerik.Windows.Controls.ShowDialogEventArgs e)
        {
            // Cancels every dialog the schedule view would open, whatever its kind.
            e.Cancel = true;
        }

        private void ScheduleView_VisibleRangeChanged(object sender, EventArgs e)
        {
            if (this.ScheduleView == null)
                return;

            // The range is forwarded only when the DataContext is the expected view model;
            // otherwise the change is dropped.
            if (this.DataContext is AgendaAvailabilitySearchViewModel vm)
                vm.VisibleRangeChangedEvent(this.ScheduleView.VisibleRange);
        }

        #endregion
    }
}
