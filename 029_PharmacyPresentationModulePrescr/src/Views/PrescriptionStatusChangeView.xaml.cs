/*
 * Code-behind for the prescription status change view. After loading, it moves keyboard focus to
 * the next focusable element, unless the view model says the view is shown inside a tooltip. It
 * also sends the Escape key to the view model's cancel. Both handlers expect DataContext to be a
 * PrescriptionStatusChangeViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Pharmacy.Presentation.Module.Prescription.ViewModels;
using System;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionStatusChangeView
    {
        public PrescriptionStatusChangeView()
        {
            InitializeComponent();
            this.Loaded += (a, b) =>
                           {
                               var viewModel = (DataContext as PrescriptionStatusChangeViewModel);
                               if (!viewModel.IsOpenedInToolTip)
                               {
                                   // BeginInvoke queues the focus move to run after the Loaded
                                   // handler returns, instead of running it inside the handler.
                                   this.Dispatcher.BeginInvoke(
                                                             new Action(() =>
                                                                 this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next))));
                               }
                           };

            PreviewKeyDown += InputCommentView_PreviewKeyDown;
        }

        private void InputCommentView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // When the user hits ESC, cancel the status change.
            if (e.Key == Key.Escape)
            {
                (DataContext as PrescriptionStatusChangeViewModel).DoCancel();

                // Setting Handled on the tunnelling preview event stops the matching KeyDown from
                // reaching the focused control.
                e.Handled = true;
            }
        }
    }
}
