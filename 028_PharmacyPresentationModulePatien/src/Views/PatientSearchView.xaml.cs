/*
 * Code-behind for a patient search screen: it takes its view model from ViewModelCreator and
 * passes user actions in the results grid and search box to that view model. A double-click or
 * Return on a result row hands that row's PatientDataModel to the view model. Load and visibility
 * changes give focus back to the view model, and hiding the view clears the search criteria.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    // ReSharper disable RedundantExtendsListEntry
    public partial class PatientSearchView : UserControl
    // ReSharper restore RedundantExtendsListEntry
    {
        public PatientSearchView()
        {
            InitializeComponent();

            // Later handlers check DataContext for null before casting it to
            // PatientSearchViewModel.
            DataContext = ViewModelCreator.TryCreate<PatientSearchViewModel>();
        }

        #region Select

        protected void DataGridRowDoubleClick(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            SelectPatient(sender);

            // Marking the click handled keeps it from bubbling to the grid and other parents once
            // the patient has been selected.
            mouseButtonEventArgs.Handled = true;
        }

        protected void SelectPatient(object sender)
        {
            // The sender must be a DataGridRow, since the cast throws otherwise. Rows whose item
            // is not a PatientDataModel, such as a placeholder row, end the method with nothing
            // selected.
            var patientSearchResult = ((DataGridRow)sender).DataContext as PatientDataModel;

            if (patientSearchResult == null)
            {
                return;
            }

            if (DataContext != null)
            {
                ((PatientSearchViewModel)DataContext).NotifyViewportManagerOfDoubleClick(patientSearchResult);
            }
        }

        #endregion

        #region Control Events

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            var viewModel = DataContext as IFocusHandler;
            if (viewModel != null)
            {
                viewModel.SetFocus();
            }
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The sender is passed straight to SelectPatient, so this handler only works when it
            // is attached to grid rows.
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                SelectPatient(sender);
                e.Handled = true;
            }
        }

        private void PatientSearchGridDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            var dataGrid = (sender as DataGrid);
            foreach (var dataGridColumn in dataGrid.Columns)
            {
                // Grid columns are not in the visual tree, so they do not inherit the grid's
                // DataContext. Copying the new value onto each column lets column bindings reach
                // the view model.
                dataGridColumn.SetValue(DataContextProperty, e.NewValue);
            }
        }

        private void PatientSearchGridGotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var dataGrid = sender as DataGrid;
            // Selecting the first row when focus arrives with nothing selected gives Return a row
            // to act on.
            if (dataGrid.SelectedIndex == -1 && dataGrid.HasItems)
            {
                dataGrid.SelectedIndex = 0;
            }
        }

        private void PatientSearchDISPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if ( e.Key == Key.Escape && DataContext != null )
            {
                ((PatientSearchViewModel)DataContext).IsDisSearchEnabled = false;
            }
        }

        private void PatientSearchView_OnIsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            var viewModel = DataContext as IFocusHandler;
            if (viewModel != null)
            {
                viewModel.SetFocus();
            }
            // Clearing Criteria only on hide means the view shows an empty search the next time it
            // is opened.
            if (e.NewValue is bool && (bool)e.NewValue == false)
            {
                if (DataContext != null)
                {
                    ((PatientSearchViewModel)DataContext).Criteria = string.Empty;
                }
            }
        }

        private void searchBox_ToolTipOpening(object sender, System.Windows.Controls.ToolTipEventArgs e)
        {
            var targetControl = sender as System.Windows.UIElement;
            if (targetControl != null)
            {
                // This cancels the tooltip whenever the pointer is not over the control, for
                // example when keyboard focus would have opened it.
                e.Handled = !targetControl.IsMouseOver;
            }
        }

        #endregion
    }
}
