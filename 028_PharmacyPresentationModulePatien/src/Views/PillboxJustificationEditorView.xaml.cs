/*
 * Wires the editor's view-side behaviour: on load it scrolls to the top and focuses the first
 * control, and key presses are handed to a shared save helper that is given the view model's save
 * command.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PillboxJustificationEditorView.xaml
    /// </summary>
    public partial class PillboxJustificationEditorView : UserControl
    {
        public PillboxJustificationEditorView()
        {
            InitializeComponent();

            Loaded += (sender,
                       args) =>
                      {
                          // BeginInvoke queues both actions so they run after the Loaded handler
                          // returns; being queued in order, scrolling happens before focus moves.
                          Dispatcher.BeginInvoke(new Action(() => { ScrollViewer.ScrollToHome(); }));
                          Dispatcher.BeginInvoke(new Action(() => { MoveFocus(new TraversalRequest(FocusNavigationDirection.First)); }));
                      };

            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender,
                                      KeyEventArgs e)
        {
            // Without the expected view model, the key is left unhandled and continues routing
            // normally.
            if (!(DataContext is PillboxJustificationEditorViewModel viewModel))
                return;

            // Whether the key counts as handled is decided by the helper's result.
            e.Handled = ViewHelper.SaveOnEnter(e,
                                               SaveButton,
                                               viewModel.SaveCommand.CanExecute,
                                               viewModel.SaveCommand.Execute);
        }
    }
}
