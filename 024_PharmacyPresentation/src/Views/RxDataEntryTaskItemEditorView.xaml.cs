/*
 * Code-behind for an Rx data entry editor that attaches its view model and, once loaded, moves
 * focus to the first focusable element. When a text box raising the validation event is empty, it
 * asks the view model to remove an empty transfer prescription, then refocuses the transfer radio
 * button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for RxDataEntryTaskItemEditorView.xaml
    /// </summary> 
    public partial class RxDataEntryTaskItemEditorView
    {
        public RxDataEntryTaskItemEditorView()
        {            
            DataContext = ViewModelCreator.TryCreate<RxDataEntryTaskItemEditorViewModel>();
            InitializeComponent();

            Loaded += (sender,  args) =>
                          {
                              // Queued on the dispatcher so the focus move runs after the Loaded
                              // event has finished.
                              Dispatcher.BeginInvoke(new Action(() => this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First))));
                          };
        }

        private void ItemTextBoxValidateData(object sender, RoutedEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            if (textbox != null)
            {
                if (string.IsNullOrEmpty(textbox.Text))
                {
                    RxDataEntryTaskItemEditorViewModel vm = this.DataContext as RxDataEntryTaskItemEditorViewModel;
                    if (vm != null)
                    {
                        // Focus is moved only when the view model reports a removal; it is queued,
                        // and both keyboard and logical focus are set.
                        if (vm.RemoveEmptyTransferPrescription())
                        {
                            Dispatcher.BeginInvoke(new Action(() =>
                            {
                                Keyboard.Focus(TransferSpecificRxRadioButton);
                                TransferSpecificRxRadioButton.Focus();
                            }));
                        }
                    }
                }
            }
        }
    }
}
