/*
 * Code-behind for a message-composing view that puts keyboard focus in the fax number box once
 * loaded, limits body text through a shared text box helper, and clears selection when a text box
 * gains focus.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Communications.Interface;

namespace Pharmacy.Presentation.Module.Communications.Views
{
    public partial class ComposeMessageView
    {
        public ComposeMessageView()
        {
            InitializeComponent();
            // Focus is set on Loaded, since the box must be in the visual tree to take focus.
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            FaxNumberTextBox.Focus();
        }


        private IComposeMessageViewModel ViewModel
        {
            get { return (IComposeMessageViewModel)DataContext; }
        }


        private void BodyTextChanged(object sender, TextChangedEventArgs e)
        {
            Infrastructure.WPF.Helpers.TextBoxHelper.TextBoxTextChangedWithMax(BodyTextBox, 20, 2048, BodyTextChanged);
        }

        private void UIElement_OnGotFocus(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;
            // Puts the caret at the start with an empty selection.
            textBox.Select(0, 0);
        }
    }
}
