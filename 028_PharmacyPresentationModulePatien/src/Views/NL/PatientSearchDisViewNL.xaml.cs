using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels.NL;

namespace Pharmacy.Presentation.Module.Patient.Views.NL
{
    /// <summary>
    /// Interaction logic for PatientSearchDisViewNL.xaml
    /// </summary>
    public partial class PatientSearchDisViewNL : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PatientSearchDisViewNL()
        {
            InitializeComponent();

            // DataContext may be null when the view model cannot be created; the visibility
            // handler checks for that before using it.
            this.DataContext = ViewModelCreator.TryCreate<PatientSearchDisViewModelNL>();

            this.IsVisibleChanged += UserControlIsVisibleChanged;
        }

        /// <summary>
        /// Method called when visibility changed
        /// </summary>
        /// <param name="sender">sender UserControl</param>
        /// <param name="e">Event argument</param>
        private void UserControlIsVisibleChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                // Focus moves at Input priority so it runs after the control finishes becoming
                // visible; called directly, the traversal can find no focusable child yet.
                Dispatcher.BeginInvoke(
                    new Action(() => MoveFocus(new TraversalRequest(FocusNavigationDirection.Next))),
                    System.Windows.Threading.DispatcherPriority.Input);
                return;
            }

            // Reset runs only on hide, so criteria and results are cleared before the screen is
            // shown again.
            var viewModel = (PatientSearchDisViewModelNL)DataContext;

            if (viewModel == null)
            {
                return;
            }

            viewModel.Reset.Execute();
        }

        /// <summary>
        /// Method raise when datagrid row double click event
        /// </summary>
        /// <param name="sender">Data Grid Row</param>
        /// <param name="e">Event Argument</param>
        private void DataGridRowDoubleClick(Object sender, MouseButtonEventArgs e)
        {
            var selectedItem = (DataGridRow)sender;

            // Rows without a PatientDisDataModel, such as the placeholder new-item row, are
            // ignored.
            if (!(selectedItem.DataContext is ViewModels.PatientDisDataModel data))
            {
                return;
            }

            ((PatientSearchDisViewModelNL)DataContext).RunDemographicSearch(data);
        }
    }
}
