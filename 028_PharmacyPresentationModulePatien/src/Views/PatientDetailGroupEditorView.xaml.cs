/*
 * A user control that, once loaded, puts keyboard focus on its first focusable element and checks
 * each key press before its children see it so a helper can drive the view model's save command.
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
    public partial class PatientDetailGroupEditorView : UserControl
    {
        public PatientDetailGroupEditorView()
        {
            this.InitializeComponent();
            this.Loaded += (a, b) =>
            {
                // Queued on the dispatcher so the focus move runs after the Loaded handler
                // returns.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }));
            };
            this.PreviewKeyDown += OnPreviewKeyDown;
        }

        void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // If the DataContext is missing or of another type, the key is left unhandled.
            var vm = this.DataContext as PatientDetailGroupEditorViewModel;
            if (vm != null)
            {
                // The helper's return value decides whether routing of the key stops here.
                e.Handled = Pharmacy.Presentation.Helpers.ViewHelper.SaveOnEnter(e, PatientGroupSaveButton, vm.SaveCommand.CanExecute, vm.SaveCommand.Execute);
            }
        }
    }
}
