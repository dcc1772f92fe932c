/*
 * Code-behind for a WPF user control that puts keyboard focus on its OK button once loaded and
 * passes key presses to a helper that can run the view model's OK command on Enter.
 */
using Pharmacy.Presentation.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
    public partial class PrintReceiptAdvancedOptionParametersView : UserControl
    {
        public PrintReceiptAdvancedOptionParametersView()
        {
            InitializeComponent();

            Loaded += (sender, args) =>
            {
                // Queued on the dispatcher so focus is set after the current Loaded processing
                // finishes.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    OkButton.Focus();
                }));
            };

            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Keys pass through untouched unless DataContext is this view model; otherwise the
            // helper's result decides whether the key is marked handled.
            if (DataContext is ViewModel.PrintReceiptAdvancedOptionParametersViewModel viewModel)
                e.Handled = ViewHelper.SaveOnEnter(e, OkButton, viewModel.OkCommand.CanExecute, viewModel.OkCommand.Execute);
        }
    }
}
