/*
 * Code-behind for a print-parameters form. It attaches its view model, focuses the first focusable
 * control after loading, and lets a save-on-Enter helper drive the print command.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrintProfessionalCommunicationParametersView.xaml
    /// </summary>
    public partial class PrintProfessionalCommunicationParametersView
    {
        public PrintProfessionalCommunicationParametersView()
        {
            InitializeComponent();
            DataContext = Helpers.ViewModelCreator.TryCreate<PrintProfessionalCommunicationParametersViewModel>();
            Loaded += (sender, args) =>
            {
                Dispatcher.BeginInvoke(
                    new Action(() => { MoveFocus(new TraversalRequest(FocusNavigationDirection.First)); }));
            };
            // Preview events tunnel down from the root, so this handler sees each key before the
            // focused child control does.
            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (DataContext is PrintProfessionalCommunicationParametersViewModel vm)
            {
                // A true result marks the key as handled, so ordinary handlers further along the
                // route do not receive it.
                e.Handled = Presentation.Helpers.ViewHelper.SaveOnEnter(e, OkButton, vm.PrintCommand.CanExecute, vm.PrintCommand.Execute);
            }
        }
    }
}
