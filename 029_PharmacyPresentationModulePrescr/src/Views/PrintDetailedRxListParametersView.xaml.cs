/*
 * Code-behind for a print-parameters form. It attaches its view model and puts keyboard focus on
 * the first focusable control once the form has loaded. Note edits go to a text-box helper, and
 * key presses go through a save-on-Enter helper tied to the OK command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infrastructure.WPF.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrintDetailedRxListParametersView.xaml
    /// </summary>
    public partial class PrintDetailedRxListParametersView 
    {
        public PrintDetailedRxListParametersView()
        {
            InitializeComponent();
            DataContext = Helpers.ViewModelCreator.TryCreate<PrintDetailedRxListParametersViewModel>();
            Loaded += (sender, args) =>
            {
                // Queued on the dispatcher so the focus move runs after the Loaded handler
                // returns, not inside it.
                Dispatcher.BeginInvoke(
                    new Action(() => { MoveFocus(new TraversalRequest(FocusNavigationDirection.First)); }));
            };
            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void NoteTextbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBoxHelper.TextBoxTextChangedWithMax(NoteTextbox, 15, NoteTextbox.MaxLength,NoteTextbox_TextChanged);
        }
        
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Key handling is skipped whenever the DataContext is not this view model, for example
            // when it is null.
            if (DataContext is PrintDetailedRxListParametersViewModel vm)
            {
                e.Handled = Presentation.Helpers.ViewHelper.SaveOnEnter(e, OkButton, vm.OkCommand.CanExecute, vm.OkCommand.Execute);
            }
        }
    }
}
