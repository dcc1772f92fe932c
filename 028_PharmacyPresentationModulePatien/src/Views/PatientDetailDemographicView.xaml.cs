/*
 * Code-behind that routes focus and keyboard events from the patient demographic form to its view
 * model. The PHN box takes its highlighted range from the data context. The secondary name boxes
 * become tab stops while the other-names grid has focus. Phone boxes pass Tab presses and focus
 * loss to the contact-info view model.
 */
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientDetailDemographicView.xaml
    /// </summary>
    
    
    public partial class PatientDetailDemographicView : UserControl
    {
        public PatientDetailDemographicView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Focus and double-click both come here. The box highlights only the span that the data
        /// context supplies, not the whole text. With no data context, the box is left untouched.
        /// </summary>
        private void SelectXCharsPhn(TextBox textBox)
        {
            if (this.DataContext == null)
                return;
            var vm = this.DataContext as Interface.IPatientPhnNumberSelector;
            textBox.SelectionStart = vm.SelectionStart;
            textBox.SelectionLength = vm.SelectionLength;
        }

        private void PHNTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            SelectXCharsPhn((TextBox)e.Source);
        }

        private void PHNTextBoxMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectXCharsPhn((TextBox)e.Source);
        }

        /// <summary>
        /// Entering the grid makes all five secondary name boxes reachable by Tab, whatever
        /// IsNewOne says.
        /// </summary>
        private void OtherNamesGrid_OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            this.MaidenNameTextBox.IsTabStop = true;
            this.SecondLastNameTextBox.IsTabStop = true;
            this.SuffixTextBox.IsTabStop = true;
            this.MiddleNameTextBox.IsTabStop = true;
            this.SecondFirstNameTextBox.IsTabStop = true;
        }

        /// <summary>
        /// Leaving the grid swaps those fixed values for a binding to IsNewOne, so tab reachability
        /// follows that property again.
        /// </summary>
        private void OtherNamesGrid_OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var isTabStopBinding = new System.Windows.Data.Binding("IsNewOne");
            this.MaidenNameTextBox.SetBinding(Control.IsTabStopProperty, isTabStopBinding);
            this.SecondLastNameTextBox.SetBinding(Control.IsTabStopProperty, isTabStopBinding);
            this.SuffixTextBox.SetBinding(Control.IsTabStopProperty, isTabStopBinding);
            this.MiddleNameTextBox.SetBinding(Control.IsTabStopProperty, isTabStopBinding);
            this.SecondFirstNameTextBox.SetBinding(Control.IsTabStopProperty, isTabStopBinding);
        }

        private void PhoneNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                if (sender is MaskedTextBox textBox)
                {
                    if (this.ContactNumberLayout.DataContext is PatientDetailDemographicViewModel vm)
                    {
                        // The second argument is true for a plain Tab and false for Shift+Tab. A
                        // true result marks the key handled, which stops WPF's default focus move.
                        e.Handled = vm.ContactInfo.PhoneTabOrLostFocus(textBox.DataContext as PatientContactInfoItemViewModel, !((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift));
                    }
                }
            }
        }

        private void PhoneNumber_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is MaskedTextBox textBox)
            {
                if (this.ContactNumberLayout.DataContext is PatientDetailDemographicViewModel vm)
                {
                    // Focus loss always reports false and ignores the result, since there is no
                    // key to cancel.
                    vm.ContactInfo.PhoneTabOrLostFocus(textBox.DataContext as PatientContactInfoItemViewModel, false);
                }
            }
        }

    }
}
