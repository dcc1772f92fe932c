/*
 * Sets up the transfer parameters dialog. It creates its own view model, moves focus to the first
 * element once loaded, and sends key presses through ViewHelper.SaveOnEnter with the OK button and
 * OkCommand.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionXferParametersView
    {
        public PrescriptionXferParametersView()
        {
            InitializeComponent();

            DataContext = ViewModelCreator.TryCreate<PrescriptionXferParametersViewModel>();

            Loaded += (a, b) =>
                      Dispatcher.BeginInvoke(new Action(() => this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next))));

            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The key handler casts DataContext and skips its work when it is not this view model.
            PrescriptionXferParametersViewModel viewModel = DataContext as PrescriptionXferParametersViewModel;
            // SaveOnEnter's result decides whether the key stops here; without a view model, keys
            // pass through unhandled.
            if (viewModel != null)
                e.Handled = ViewHelper.SaveOnEnter(e, OkButtonPrescriptionXferParametersView, viewModel.OkCommand.CanExecute, viewModel.OkCommand.Execute);
        }
    }
}
