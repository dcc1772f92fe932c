/*
 * Builds a dialog for printing patient file notes. The constructor sets the view model as data
 * context and moves focus to the first focusable element once loaded. Each previewed key goes to a
 * shared helper together with the print command.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrintPatientFileNotesParametersView.xaml
    /// </summary>
    public partial class PrintPatientFileNotesParametersView
    {
        public PrintPatientFileNotesParametersView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PrintPatientFileNotesParametersViewModel>();
            // FocusNavigationDirection.First targets the first element in tab order; queuing it
            // runs it after the Loaded handler returns.
            Loaded += (a,b) => Dispatcher.BeginInvoke(new Action(() => MoveFocus(new System.Windows.Input.TraversalRequest(FocusNavigationDirection.First))));
            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var viewModel = DataContext as PrintPatientFileNotesParametersViewModel;

            if (viewModel != null)
            {
                // Here the helper gets the print command rather than an OK command, with OkButton
                // passed alongside.
                e.Handled = ViewHelper.SaveOnEnter(e, OkButton, viewModel.PrintCommand.CanExecute, viewModel.PrintCommand.Execute);
            }
        }
    }
}
