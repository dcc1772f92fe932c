/*
 * Shows a view whose view model comes from a creator helper and which, once loaded, passes
 * keyboard focus onward to the next focusable element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    public partial class PrintWithOptionsView : UserControl
    {
        public PrintWithOptionsView()
        {
            // Set before InitializeComponent so bindings from the markup see this data context.
            this.DataContext = ViewModelCreator.TryCreate<PrintWithOptionsViewModel>();
            InitializeComponent();
            this.Loaded += delegate (object sender, RoutedEventArgs e)
            {
                // Queued on the dispatcher so focus moves after the Loaded handler returns.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }));
            };
        }
    }
}
