/*
 * Code-behind for the refill editor: it attaches a view model and, after each visibility change,
 * scrolls to the top and focuses the first element.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using System.Windows;
using System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for PreAuthorizedRefillEditorView.xaml
    /// </summary>
    public partial class PreAuthorizedRefillEditorView
    {
        public PreAuthorizedRefillEditorView()
        {
            // Set before InitializeComponent so bindings in the XAML resolve against this view
            // model as the markup loads.
            DataContext = ViewModelCreator.TryCreate<PreAuthorizedRefillEditorViewModel>();
            InitializeComponent();
        }

        private void PreAuthorizedRefillVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Queued on the dispatcher so scrolling and focus run after the visibility change
            // completes.
            Dispatcher.BeginInvoke(new System.Action(() =>
            {
                PreAuthorizedRefillEditorScrollViewer.ScrollToHome();
                MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            }));
        }
    }
}
