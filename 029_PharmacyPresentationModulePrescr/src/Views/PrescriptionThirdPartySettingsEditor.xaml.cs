/*
 * Code-behind for the third-party settings editor. On load it focuses the first focusable element.
 * When a special-program text box gets keyboard focus, it asks the view model on that text box's
 * parent to search.
 */
using System.Windows;
using System.Windows.Controls;

using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionThirdPartySettingsEditor.xaml
    /// </summary>
    public partial class PrescriptionThirdPartySettingsEditor : UserControl
    {
        public PrescriptionThirdPartySettingsEditor()
        {
            InitializeComponent();
            this.Loaded += (a, b) => 
                {
                    // First focuses the first focusable element in the traversal order.
                    this.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.First));
                };
        }


        private void SpecialProgramGotKeyboardFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Find the view model via the view hierarchie.
            
            var viewModel = ((FrameworkElement)((TextBox)(sender)).Parent).DataContext as SpecialProgramSearchViewModel;
            // The view model comes from the parent's DataContext. If that is some other type, the
            // as-cast gives null and no search runs.
            if (viewModel != null)
            {
                viewModel.DoSearch();
            }
        }
    }
}
