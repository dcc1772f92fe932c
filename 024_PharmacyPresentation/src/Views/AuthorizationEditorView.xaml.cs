/*
 * Moves keyboard focus to the product search box after loading, or to the combo box when that
 * search view is disabled, and caps typed length in any combo box that gains focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for AuthorizationEditorView.xaml
    /// </summary>
    public partial class AuthorizationEditorView
    {
        private const int RfuCodeMaxLength = 4;

        public AuthorizationEditorView()
        {
            InitializeComponent();
 
        }
        private void AuthorizationEditorView_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Queued on the dispatcher so focus is set after the load pass finishes, when the
            // child controls can accept it.
            Dispatcher.BeginInvoke((Action)(() =>
            {
                if (LuAuthorizationProductSearchView.IsEnabled)
                {
                    LuAuthorizationProductSearchView.SearchControl.FreeTextSearchBox.Focus();
                }
                else
                {
                    RfuCodeComboBox.Focus();
                }
            }));

        }
        private void OnComboBoxGotFocus(object sender, RoutedEventArgs e)
        {
            if (sender == null) return;

            if (!(sender is ComboBox comboBox)) return;

            // Forces layout so the template is applied and its editable text box can be found;
            // non-editable templates simply return.
            comboBox.UpdateLayout();
            if (!(comboBox.Template.FindName("PART_EditableTextBox", comboBox) is TextBox textBox)) return;
            textBox.MaxLength = RfuCodeMaxLength;
        }
    }
}
