using System.Windows;
using System;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    ///     Interaction logic for PreAuthorizedRefillNextRefillEditorView.xaml
    /// </summary>
    public partial class PreAuthorizedRefillNextRefillEditorView
    {
        public PreAuthorizedRefillNextRefillEditorView()
        {
            // The view model is assigned before InitializeComponent so XAML bindings resolve
            // against it from the start.
            DataContext = ViewModelCreator.TryCreate<PreAuthorizedRefillNextRefillEditorViewModel>();

            InitializeComponent();
        }

        private void PreAuthorizedRefillVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //Set the view to the top of the scroll bar or else it will be at the last visible item in the queue index..
            Dispatcher.BeginInvoke(new Action(() =>
            {
                PreAuthorizedRefillEditorScrollViewer.ScrollToHome();
                this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            }));
        }
    }
}
