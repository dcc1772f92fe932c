/*
 * Code-behind for a WPF control that takes its view model from ViewModelCreator.TryCreate and,
 * once loaded, moves keyboard focus to its first focusable element.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
    public partial class PreAuthorizedRefillConsentEditorView : UserControl
    {
        public PreAuthorizedRefillConsentEditorView()
        {
            this.DataContext = ViewModelCreator.TryCreate<PreAuthorizedRefillConsentEditorViewModel>();
            this.InitializeComponent();
            // Focus is queued through BeginInvoke so it runs after the Loaded event handling
            // finishes, not inside it.
            this.Loaded += (a, b) => this.Dispatcher.BeginInvoke(new Action(() => { this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First)); }));
        }
    }
}
