/*
 * Code-behind for a patient dispensing-option editor. Pressing Enter runs the view model's save
 * command. Each time the control becomes visible, keyboard focus moves to the dispensing-option
 * text box, or to the save button when the text box is disabled.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
    public partial class DispensingOptionPatientEditorView
    {
        public DispensingOptionPatientEditorView()
        {
            InitializeComponent();
            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Without this view model there is no save command to run, so the key passes through
            // unhandled.
            if (DataContext is not DispensingOptionEditorViewModel viewModel)
            {
                return;
            }

            // Whatever SaveOnEnter returns becomes Handled, so on true the key stops here and does
            // not reach the focused control.
            e.Handled = ViewHelper.SaveOnEnter(e, ConditionsPatientSaveButton, viewModel.SaveCommand.CanExecute, viewModel.SaveCommand.Execute);
        }

        private void UserControlIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsVisible)
            {
                return;
            }

            // Focus is deferred through the dispatcher because the control has only just become
            // visible.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (DispensingOptionTextBox.IsEnabled)
                {
                    DispensingOptionTextBox.Focus();
                }
                else
                {
                    ConditionsPatientSaveButton.Focus();
                }
            }));
        }
    }
}
