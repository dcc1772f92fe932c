/*
 * Sets the first keyboard focus each time the prescription editor user control becomes visible.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for DispensingOptionPrescriptionEditorView.xaml
    /// </summary>
    public partial class DispensingOptionPrescriptionEditorView : UserControl
    {
        public DispensingOptionPrescriptionEditorView()
        {
            InitializeComponent();
        }

        private void UserControlIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                // A disabled control focuses ConditionsPatientSaveButton; otherwise
                // DispensingOptionTextBox, so showing an enabled editor puts the cursor in the
                // text field.
                var firstControlToFocus = (FrameworkElement)(IsEnabled == false ? (FrameworkElement)ConditionsPatientSaveButton : DispensingOptionTextBox);
                // Sets logical focus inside the element's own focus scope.
                FocusManager.SetFocusedElement(FocusManager.GetFocusScope(firstControlToFocus), firstControlToFocus);
            }
        }
    }
}
