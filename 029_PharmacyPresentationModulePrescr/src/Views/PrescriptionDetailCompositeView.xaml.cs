/*
 * Code-behind for a prescription detail view: it sets a prescription view model as the data
 * context, moves focus into the claiming-waive element once it becomes visible, and stops focus
 * passing from the product search box to the details tab control.
 */
using Pharmacy.Presentation.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionDetailCompositeView.xaml
    /// </summary>
    public partial class PrescriptionDetailCompositeView : System.Windows.Controls.UserControl
    {
        public PrescriptionDetailCompositeView()
        {
            this.InitializeComponent();
            this.DataContext = ViewModelCreator.TryCreateWithModelFactory<ViewModels.PrescriptionViewModel>();
        }

        private void OnPrescriptionClaimingWaiveIsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // The focus move is deferred at Input priority, so it runs after this change
            // notification returns.
            this.Dispatcher.BeginInvoke(new Action(FocusPrescriptionClaimingWaivePopup),  System.Windows.Threading.DispatcherPriority.Input);
        }

        private void FocusPrescriptionClaimingWaivePopup()
        {
            // Visibility is checked again because it may have changed before the deferred call
            // runs.
            if (this.PrescriptionClaimingWaive.IsVisible)
            {
                PrescriptionClaimingWaive.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        private void OnPreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var oldTextbox = e.OldFocus as TextBox;
            var newTabControl = e.NewFocus as TabControl;

            if (oldTextbox != null && 
                newTabControl != null && 
                oldTextbox.Name == "productSearchTextBox" &&
                newTabControl.Name == "PrescriptionDetailsTabControl")
            {
                // Handling the preview event cancels the focus change, so focus stays in the
                // search box.
                e.Handled = true;
            }
        }

    }
}
