/*
 * Code-behind for a WPF confirmation control that takes its view model from
 * ViewModelCreator.TryCreate and, whenever its visibility-changed handler runs, scrolls the
 * confirmation area back to the top and focuses the first focusable element.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
    public partial class PreAuthorizedRefillNextRefillConfirmationView : UserControl
    {
        public PreAuthorizedRefillNextRefillConfirmationView()
        {
            this.DataContext = ViewModelCreator.TryCreate<PreAuthorizedRefillNextRefillConfirmationViewModel>();
            InitializeComponent();
        }

        private void PreAuthorizedRefillVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Both steps are queued on the dispatcher so they run after the visibility change has
            // been handled, not during the property-change callback.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                PreAuthorizedRefillConfirmationScrollViewer.ScrollToHome();
                MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            }));
        }
    }
}
