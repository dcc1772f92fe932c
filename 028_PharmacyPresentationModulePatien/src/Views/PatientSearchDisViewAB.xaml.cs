/*
 * Handles visibility the same way as PatientSearchDisView, moving focus when shown and resetting
 * when hidden, but works with a PatientSearchDisViewModelAB. It also handles a double-click on a
 * DataGrid row by passing the row's PatientDisDataModel to the view model's RunDemographicSearch.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Infrastructure.WPF.ViewPortContentPanelControl;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    ///     Interaction logic for PatientSearchDisViewAB.xaml
    /// </summary>
    public partial class PatientSearchDisViewAB : UserControl
    {
        public PatientSearchDisViewAB()
        {
            InitializeComponent();

            DataContext = ViewModelCreator.TryCreate<PatientSearchDisViewModelAB>();

            IsVisibleChanged += UserControlIsVisibleChanged;
        }

        private void UserControlIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                Action action = () => { MoveFocus(new TraversalRequest(FocusNavigationDirection.Next)); };

                Dispatcher.BeginInvoke(action, DispatcherPriority.Input);
            }
            else
            {
                var vm = (PatientSearchDisViewModelAB)DataContext;

                // Hiding runs Reset, so the state of the last search is cleared before the control
                // is shown again.
                if (vm == null) return;

                vm.Reset.Execute();
            }
        }

        private void DataGridRowDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The row's DataContext is its bound item, and the as cast turns an item of any other
            // type into null, so the handler then does nothing.
            var row = ((DataGridRow)sender).DataContext as PatientDisDataModel;
            if (row == null)
                return;

            var vm = (PatientSearchDisViewModelAB)DataContext;

            // The double-clicked row's data starts the search through the view model.
            vm.RunDemographicSearch(row);
        }
    }
}
