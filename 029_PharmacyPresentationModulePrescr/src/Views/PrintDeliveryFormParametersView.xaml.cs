/*
 * Code-behind for the delivery-form print parameters dialog. It creates its view model, puts the
 * initial focus on the OK button once loaded, and sends Enter presses through
 * ViewHelper.SaveOnEnter so that Enter runs the OK command when that command can execute.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrintDeliveryFormParametersView.xaml
    /// </summary>
    public partial class PrintDeliveryFormParametersView
    {
        public PrintDeliveryFormParametersView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PrintDeliveryFormParametersViewModel>();

            // Set the focus of the view on the OK button
            Loaded += (sender, args) =>
            {
                // The dispatcher defers the focus call until the Loaded handler has returned.
                Dispatcher.BeginInvoke(new Action(() => { OkButton.Focus(); }));
            };

            // PreviewKeyDown tunnels, so the view sees each key press before its child controls
            // do.
            PreviewKeyDown += OnPreviewKeyDown;
        }

        #region Enter handling functions
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var viewModel = DataContext as PrintDeliveryFormParametersViewModel;
            // If the DataContext is not this view model, the key passes through unhandled.
            if (viewModel != null)
                e.Handled = ViewHelper.SaveOnEnter(e, OkButton, viewModel.OkCommand.CanExecute, viewModel.OkCommand.Execute);
        }
        #endregion
    }
}
